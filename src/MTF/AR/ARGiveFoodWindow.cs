/*
 * Runs the AR feeding step: when the window is shown, it spawns one draggable 3D food for each
 * ARFoodUI child. The foods sit on a camera-parented holder that slides up into view, while the
 * pet signals hunger and watches the camera. When a drag ends, the food flies along a curved path,
 * either to the surface hit by a ray from the camera or off into space. A food that lands is
 * dropped with physics, and the pet walks over and eats or refuses it. A lost food is destroyed
 * and respawned in its slot after 2 seconds, while fewer than three foods have landed.
 * foodDroppedCount, the food holder and the draggables list are shared by the show, drag-end and
 * coroutine paths; the third landed food ends feeding and reveals the button that opens
 * hide-and-seek.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Pooling;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Data;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General.Locations;
using Pelsara.MTF.Gameplay.Personality;
using Pelsara.MTF.Animations;
using Pelsara.MTF.General;
using Pelsara.MTF.Managers;
using Pelsara.MTF.UI;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.AR
{
    [RequireComponent(typeof(Window))]
    public class ARGiveFoodWindow : MonoBehaviour, IOnWindowInitialized, IOnWindowShown, IOnWindowHide
    {
        [SerializeField]
        private Button startPlayingButton;

        [SerializeField]
        private GameObject giveFoodText;

        /// <summary>
        /// Seconds of flight per world unit between the release point and the landing point; for
        /// example, 5 units × 0.08 gives a 0.4 s throw. The miss path ignores it.
        /// </summary>
        [SerializeField]
        private float dropspeed = 0.08f;

        [SerializeField]
        private AudioContext throwSound;

        [SerializeField]
        private AudioContext uiPopinSound;

        /// <summary>
        /// Collected once at initialization; each entry gives a food prefab and a UI position, and
        /// remembers its current draggable so a lost food can be respawned in the same slot.
        /// </summary>
        private ARFoodUI[] arFoodUIs;
        /// <summary>
        /// Created in OnWindowShown under the camera and destroyed on hide; foods stay attached to
        /// it, and so move with the camera, until they are thrown.
        /// </summary>
        private GameObject parentForFood;
        /// <summary>
        /// Every draggable ever created by CreateFood; Update pushes the current drag plane to each
        /// one every frame.
        /// </summary>
        private List<Draggable> draggables = new List<Draggable>();
        /// <summary>
        /// The pet's position when the window was shown; the pet walks back here after the third
        /// food.
        /// </summary>
        private Vector3 mametchiReturnPosition;
        /// <summary>
        /// Counts only foods that came to rest on a surface; lost or timed-out foods are not
        /// counted. Reaching 3 ends feeding.
        /// </summary>
        private int foodDroppedCount;

        private Draggable currentDraggable;
        private TamagotchiBehaviour mametchiBehaviour;

        /// <summary>
        /// Looks up the behaviour through the ARMametchi location's sub-prefab on first access and
        /// caches it for later calls.
        /// </summary>
        private TamagotchiBehaviour MametchiBehaviour
        {
            get
            {
                if (mametchiBehaviour != null)
                {
                    return mametchiBehaviour;
                }

                GameObject mametchiGO = LocationID.ARMametchi.GameObject;
                mametchiBehaviour = mametchiGO.GetComponent<TamagotchiBehaviourSubPrefab>().Instance;
                return mametchiBehaviour;
            }
        }

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            arFoodUIs = GetComponentsInChildren<ARFoodUI>();
            startPlayingButton.onClick.AddListener(OnStartPlayingButtonClicked);
            // Stays hidden until DraggableToPosition handles the third landed food.
            startPlayingButton.gameObject.SetActive(false);
        }

        private void OnStartPlayingButtonClicked()
        {
            WindowID.ARHideAndSeek.Window.Open();
        }

        /// <summary>
        /// A plane facing along the camera's view direction, 2.4 units in front of the camera; it
        /// is rebuilt on every access, so it follows the camera as it moves.
        /// </summary>
        private Plane DragPlane
        {
            get
            {
                Vector3 planeForward = Services.CameraController.CurrentCamera.transform.forward;
                Vector3 planePoint = Services.CameraController.CurrentCamera.transform.position + planeForward * 2.4f;
                return new Plane(planeForward, planePoint);
            }
        }

        void IOnWindowShown.OnWindowShown()
        {
            MametchiBehaviour.Animator.SetBool(TamagotchiAnimatorParameters.TelegraphHunger.ParameterName, true);
            MametchiBehaviour.FocusEyes(Services.CameraController.CurrentCamera.transform, TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead);

            GameObject mametchiGO = LocationID.ARMametchi.GameObject;

            // Navigation and walking are enabled here so that DraggableToPosition can send the pet
            // to landed food.
            mametchiGO.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            mametchiGO.GetComponent<WalkingController>().enabled = true;

            Plane dragPlane = DragPlane;

            // Captured before any food is thrown, so the pet returns to where it stood when
            // feeding began.
            mametchiReturnPosition = mametchiGO.transform.position;
            parentForFood = new GameObject("FoodParent");
            // worldPositionStays is false, so the holder's local coordinates are relative to the
            // camera.
            parentForFood.transform.SetParent(Services.CameraController.CurrentCamera.transform, false);

            // Foods are placed while the holder is still at local zero, so their local positions
            // match the UI slots once ShowFood brings the holder back to zero from one unit below.
            for (int i = 0; i < arFoodUIs.Length; i++)
            {
                CreateFood(arFoodUIs[i], dragPlane);
            }
            
            AREatingArea.Instance.Activate();
            parentForFood.transform.localPosition = Vector3.down;
            ShowFood();
        }

        void IOnWindowHide.OnWindowHide()
        {
            MametchiBehaviour.Animator.SetBool(TamagotchiAnimatorParameters.TelegraphHunger.ParameterName, false);

            AREatingArea.Instance.Deactivate();
            MametchiBehaviour.ResetEyes();

            // Destroys the holder together with any foods still parented to it; thrown foods were
            // detached and are not affected.
            Destroy(parentForFood);
        }

        /// <summary>
        /// Tweens the holder back to local zero over 0.5 s; HideFood moves it one unit down out of
        /// view while a thrown food is being handled.
        /// </summary>
        private void ShowFood()
        {
            parentForFood.transform.DOLocalMove(Vector3.zero, 0.5f);
            uiPopinSound.Play();
        }

        private void HideFood()
        {
            parentForFood.transform.DOLocalMove(Vector3.down, 0.5f);
        }

        /// <summary>
        /// Projects a UI slot onto the drag plane. The slot's UI position becomes a screen point
        /// through the UI camera, a ray is cast from the main camera through that point, and the
        /// food is placed where the ray meets the plane so it appears over its slot. Its resulting
        /// local position is then passed to the draggable as its local target.
        /// </summary>
        private void CreateFood(ARFoodUI arFoodUI, Plane dragPlane)
        {
            GameObject food = Instantiate(arFoodUI.DraggableFood, parentForFood.transform);
            Draggable draggable = food.GetComponent<Draggable>();

            arFoodUI.CurrentDraggable = draggable;
            draggables.Add(draggable);

            draggable.Initialize(dragPlane);

            Vector3 screenPoint = Services.WindowService.UICamera.WorldToScreenPoint(arFoodUI.UIPosition);
            Ray ray = RectTransformUtility.ScreenPointToRay(Services.CameraController.CurrentCamera, screenPoint);

            float enter;
            dragPlane.Raycast(ray, out enter);

            Vector3 hitPoint = ray.origin + ray.direction * enter;

            draggable.transform.position = hitPoint;
            draggable.SetLocalTargetPosition(draggable.transform.localPosition);

            // OnFoodDragEnd removes this subscription, so each food is handled as a throw only
            // once.
            draggable.OnDragEndEvent += OnFoodDragEnd;
        }

        /// <summary>
        /// Detaches and disables the food, then casts a ray from the camera through the food's
        /// position, ignoring draggables, for up to 1000 units, to choose between landing and being
        /// lost.
        /// </summary>
        private void OnFoodDragEnd(Draggable draggable)
        {
            draggable.OnDragEndEvent -= OnFoodDragEnd;

            //Shift the focus to the falling food
            MametchiBehaviour.FocusEyes(draggable.transform, TrackingOptions.UseEyes | TrackingOptions.UseHead);

            //Detach it from the parent
            draggable.transform.SetParent(null);

            //Do raycast to see where it lands
            Vector3 direction = draggable.transform.position - Services.CameraController.CurrentCamera.transform.position;

            Ray ray = new Ray(Services.CameraController.CurrentCamera.transform.position, direction.normalized);
            Vector3[] fallPath = new Vector3[3];
            // One second is kept for the miss path; the hit path replaces it with a distance-based
            // duration.
            float fallDuration = 1;

            draggable.enabled = false;

            throwSound.Play();

            if (Physics.Raycast(ray, out RaycastHit hitInfo, 1000,~Layers.DRAGGABLE_MASK))
            {
                Debug.LogWarning(" fall to location: " + hitInfo.collider.name);

                // Worked path: start (0,0.5,0) and hit (0,0,4) give the end point (0,0.5,4) and a
                // distance of 4, so the midpoint is (0,0.5,2) raised by 0.4 to (0,0.9,2), and the
                // flight takes 4 × 0.08 = 0.32 s.
                fallPath[0] = draggable.transform.position;
                fallPath[2] = hitInfo.point + Vector3.up * 0.5f;
                float distance = (fallPath[0] - fallPath[2]).magnitude;
                fallPath[1] = (fallPath[0] + fallPath[2]) * 0.5f + Vector3.up * 0.1f * distance;
                fallDuration = distance * dropspeed;

                draggable.transform.DORotateQuaternion(Quaternion.identity, fallDuration)
                    .SetEase(Ease.InQuad);

                // A Catmull-Rom curve through the three points; when the tween completes, the
                // physics drop and eating routine starts.
                draggable.transform
                    .DOPath(fallPath, fallDuration, PathType.CatmullRom, gizmoColor:null)
                    .SetEase(Ease.Linear)
                    .OnComplete(() => { Routine.Start(DraggableToPosition(draggable)); });

                // The remaining foods are hidden while this one is eaten; ShowFood brings them
                // back unless feeding has ended. The miss path does not hide them.
                HideFood();
            }
            else
            {
                Debug.LogWarning("fall to oblivion");

                //Send it to oblivion! 
                fallPath[0] = draggable.transform.position;
                // The end point is 5 units down and 3 units forward in camera space
                // (TransformVector applies the camera's rotation and scale); the midpoint is
                // raised by 0.5 and the flight lasts the default 1 s.
                fallPath[2] = draggable.transform.position + Services.CameraController.CurrentCamera.transform.TransformVector(new Vector3(0, -5.0f, 3));
                fallPath[1] = (fallPath[0] + fallPath[2]) * 0.5f + Vector3.up * 0.5f;

                draggable.transform.DORotateQuaternion(Quaternion.identity, fallDuration)
                    .SetEase(Ease.InQuad);

                draggable.transform
                    .DOPath(fallPath, fallDuration, PathType.CatmullRom, gizmoColor:null)
                    .SetEase(Ease.InQuad)
                    .OnComplete(() => { Routine.Start(DraggableToOblivion(draggable)); });
            }
        }

        /// <summary>
        /// Turns the thrown food into a physics body that drops the last 0.5 units onto the
        /// surface. After 0.5 s it waits until the squared speed is at most 0.1 (about 0.32
        /// units/s) or 2 s run out, then removes the body. A timeout counts the food as lost;
        /// otherwise the pet walks to the food, eats or refuses it, and the method decides whether
        /// feeding continues.
        /// </summary>
        private IEnumerator DraggableToPosition(Draggable draggable)
        {
            GameObject mametchiGO = LocationID.ARMametchi.GameObject;
            WalkingController walkingController = mametchiGO.GetComponent<WalkingController>();

            MametchiBehaviour.Animator.SetBool(TamagotchiAnimatorParameters.TelegraphHunger.ParameterName, false);

            Rigidbody rigidBody = draggable.gameObject.AddComponent<Rigidbody>();
            rigidBody.velocity = Vector3.down * 2.0f;
            rigidBody.interpolation = RigidbodyInterpolation.Interpolate;
            rigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;

            yield return new WaitForSeconds(0.5f);

            float timeOutTimer = 2;

            while (rigidBody.velocity.sqrMagnitude > 0.1f && timeOutTimer > 0)
            {
                timeOutTimer -= Time.deltaTime;
                yield return null;
            }

            Destroy(rigidBody);

            if (timeOutTimer <= 0)
            {
                // On a timeout the food is handled as lost and is not counted; the oblivion
                // routine runs inline before this coroutine ends.
                yield return DraggableToOblivion(draggable);
                yield break;
            }

            foodDroppedCount++;

            // The stop distance is lowered to 0.5 so the pet stops close to the food; it is
            // restored after the eat or refuse routine.
            float originalStoppingDistance = walkingController.StopDistance;

            walkingController.SetStopDistance(0.5f);
            MametchiBehaviour.FocusEyes(draggable.transform.position, TrackingOptions.UseEyes | TrackingOptions.UseHead);
            walkingController.WalkTo(draggable.transform.position);

            yield return walkingController.WaitForWalkingCompleteEnumerator(); 

            MametchiBehaviour.ResetEyes();

            DraggableFoodPreference preference = draggable.gameObject.GetComponent<DraggableFoodPreference>();

            // A food without a preference component is always eaten; otherwise FoodIsLiked decides
            // between eating and refusing. The stop distance passed in is still 0.5 here.
            if (preference == null || preference.FoodIsLiked)
            {
                yield return AREatingArea.Instance.Eat(draggable.gameObject, walkingController.StopDistance);
            }
            else
            {
                yield return AREatingArea.Instance.DontEat(draggable.gameObject, walkingController.StopDistance);
            }

            Destroy(draggable.gameObject);

            walkingController.SetStopDistance(originalStoppingDistance);

            // On the third food, the pet walks back to its starting position before turning to
            // face the camera again.
            if (foodDroppedCount >= 3)
            {
                walkingController.WalkTo(mametchiReturnPosition);
                yield return walkingController.WaitForWalkingCompleteEnumerator();
            }
            
            MametchiBehaviour.FocusEyes(Services.CameraController.CurrentCamera.transform, TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead);

            // On the third food, the instructions are replaced by the start button, and the food
            // holder stays hidden; otherwise hunger is shown again and the foods slide back into
            // view.
            if (foodDroppedCount >= 3)
            {
                giveFoodText.SetActive(false);

                startPlayingButton.gameObject.SetActive(true);
                uiPopinSound.Play();
            }
            else
            {
                MametchiBehaviour.Animator.SetBool(TamagotchiAnimatorParameters.TelegraphHunger.ParameterName, true);
                ShowFood();
            }
        }

        /// <summary>
        /// Destroys a lost food at once and, after 2 seconds, finds the slot whose CurrentDraggable
        /// it was. While fewer than three foods have landed, it creates a new food in that slot on
        /// the current drag plane.
        /// </summary>
        private IEnumerator DraggableToOblivion(Draggable draggable)
        {
            Destroy(draggable.gameObject);

            yield return new WaitForSeconds(2.0f);

            ARFoodUI arFoodUI = null;

            for (int i = 0; i < arFoodUIs.Length; i++)
            {
                if (arFoodUIs[i].CurrentDraggable == draggable)
                {
                    arFoodUI = arFoodUIs[i];
                    break;
                }
            }

            if (foodDroppedCount < 3)
            {
                CreateFood(arFoodUI, DragPlane);
            }
        }

        private void Update()
        {
            // The Q key opens hide-and-seek directly, without waiting for three foods.
            if (Input.GetKeyUp(KeyCode.Q))
            {
                WindowID.ARHideAndSeek.Window.Open();
            }

            // Refreshed every frame so that dragging stays on a plane 2.4 units in front of the
            // moving camera.
            Plane dragPlane = DragPlane;

            for (int i = 0; i < draggables.Count; i++)
            {
                draggables[i].Initialize(dragPlane);
            }
        }
    }
}
