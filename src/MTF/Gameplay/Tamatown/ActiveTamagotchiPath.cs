/*
 * Keeps the active tamagotchi walking on a spline near the horizontal centre of the camera view.
 * Awake samples the spline once. Each Update checks that the camera, window service, drag camera
 * and tamagotchi visual are all ready. On the first ready frame it warps the tama to the centre
 * point; after that it warps it to just off-screen when it drifts too far past an edge, and
 * otherwise has the walking controller walk toward the centre point once it is far enough away. A
 * costume change on the active tama resets the walking behaviour.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Camera.Interaction;
using Pelsara.MTF.Common.TamagotchiWithCostume;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.Splines;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    public class ActiveTamagotchiPath : MonoBehaviour
    {
        [SerializeField] private Spline spline;
        [SerializeField] private ActiveTamagotchiPosition activeTamagotchiPosition;
        [SerializeField] private WalkingController walkingController;
        [SerializeField] private CameraPositionGroup cameraPositionGroup;

        [Tooltip("Warp tamagotchi when viewport position X is out of screen more than this value")]
        [SerializeField] private float maxViewportPositionOverflowBeforeWarp = 0.1f;

        /// <summary>
        /// Samples are taken at spline fractions 0, 0.05 … 0.95 (i / 20), so fraction 1 itself is
        /// not among them. The two lists below share indices: one holds GetDistance for each
        /// fraction and the other the sampled point in world space.
        /// </summary>
        private const int fixedPointsAmount = 20;
        private List<Vector3> fixedSplinePositions = new List<Vector3>();
        private List<float> fixedSplineDistances = new List<float>();

        /// <summary>
        /// True once the tama has been placed for the current run of ready frames. Any failed
        /// precondition in Update resets it, so the next ready frame warps to the centre again.
        /// </summary>
        private bool wasActive;

        private void Awake()
        {
            for (var i = 0; i < fixedPointsAmount; i++)
            {
                var distance = i / (float)fixedPointsAmount;
                fixedSplineDistances.Add(spline.GetDistance(distance));
                fixedSplinePositions.Add(spline.transform.TransformPoint(spline.GetFPoint(distance).position));
            }

            Events.Game.Tamagotchi.OnActiveTamaCostumeChanged += OnActiveTamaCostumeChanged;
        }

        private void OnDestroy()
        {
            Events.Game.Tamagotchi.OnActiveTamaCostumeChanged -= OnActiveTamaCostumeChanged;
        }

        private void OnActiveTamaCostumeChanged(CostumeItem from, CostumeItem to)
        {
            walkingController.ResetBehaviour();
        }

        private void Update()
        {
            ServiceReference<CameraController> cameraController = Services.References.CameraController;
            if (!cameraController.IsReady ||
                !Services.References.WindowService.IsReady ||
                !activeTamagotchiPosition.gameObject.activeInHierarchy ||
                !DragCameraController.IsActive ||
                activeTamagotchiPosition.Visual == null ||
                !activeTamagotchiPosition.Visual.gameObject.activeInHierarchy)
            {
                wasActive = false;
                return;
            }

            // On the first ready frame the tama is warped instead of walked, and walking is
            // skipped for that frame.
            if (!wasActive)
            {
                wasActive = true;
                SetTamagotchiInCenterOfScreen();
                return;
            }

            const float defaultMoveAmount = 0.7f;
            var moveAmount = defaultMoveAmount;

            // sqrMagnitude is compared, so the default threshold is about 0.84 world units of
            // horizontal distance (sqrt 0.7), and 0.1 units on a defined camera position, where
            // the tama follows the centre more closely.
            if (cameraPositionGroup.IsOnDefinedCameraPosition())
                moveAmount = 0.01f;

            EnsureTamagotchiIsInScreen();

            Vector3 warpCenter = GetPositionOnSplineWithViewportXAt(0.5f);
            Vector3 delta = warpCenter - activeTamagotchiPosition.transform.position;
            // Height is ignored, so only the horizontal offset decides whether to walk.
            delta.y = 0;
            if (delta.sqrMagnitude > moveAmount)
            {
                walkingController.WalkTo(warpCenter);
            }

            walkingController.UpdateWalking();
        }

        public void SetTamagotchiInCenterOfScreen()
        {
            Vector3 position = GetPositionOnSplineWithViewportXAt(0.5f);

            walkingController.Warp(position, true);
        }

        /// <summary>
        /// With the default overflow of 0.1 plus 0.1 slack, nothing happens while viewport x stays
        /// within -0.2 to 1.2. Outside that range the tama is warped to the spline point at x -0.1
        /// or 1.1, so it comes back just off the edge rather than at the centre.
        /// </summary>
        private void EnsureTamagotchiIsInScreen()
        {
            const float extraViewportSlack = 0.1f;
            UnityEngine.Camera camera = Services.CameraController.AspectCamera.Camera;
            Vector3 tamagotchiViewportPoint = camera.WorldToViewportPoint(activeTamagotchiPosition.transform.position);
            if (tamagotchiViewportPoint.x >= -maxViewportPositionOverflowBeforeWarp - extraViewportSlack && tamagotchiViewportPoint.x <= maxViewportPositionOverflowBeforeWarp + 1 + extraViewportSlack)
                return;

            Vector3 warpPosition;
            if (tamagotchiViewportPoint.x < 0)
            {
                warpPosition = GetPositionOnSplineWithViewportXAt(-maxViewportPositionOverflowBeforeWarp);
            }
            else
            {
                warpPosition = GetPositionOnSplineWithViewportXAt(maxViewportPositionOverflowBeforeWarp + 1);
            }

            walkingController.Warp(warpPosition, false);
        }

        /// <summary>
        /// Finds the spline point whose viewport x is closest to viewportX. It picks the visible
        /// sample nearest in viewport x, then shifts the spline parameter by the remaining viewport
        /// error until that error is within 0.01, 20 steps pass, or an end of the spline is reached
        /// with the target still beyond it.
        /// </summary>
        private Vector3 GetPositionOnSplineWithViewportXAt(float viewportX)
        {
            UnityEngine.Camera camera = Services.CameraController.AspectCamera.Camera;
            float splineLength = spline.GetDistance(1);

            // Find the best fixed spline index
            int bestIndex = -1;
            float bestIndexDistance = 99999;
            for (var i = 0; i < fixedPointsAmount; i++)
            {
                var viewportPoint = camera.WorldToViewportPoint(fixedSplinePositions[i]);

                // Samples behind or almost at the camera plane are skipped, since their viewport x
                // is meaningless.
                if (viewportPoint.z < 0.1f)
                    continue;

                float absDiff = Mathf.Abs(viewportPoint.x - viewportX);
                if (absDiff < bestIndexDistance)
                {
                    bestIndexDistance = absDiff;
                    bestIndex = i;
                }
            }

            if (bestIndex == -1)
            {
                Debug.LogError("Best index not found. Camera in strange position? Cannot see spline");
                bestIndex = 0;
            }

            // Initialize Search
            float t = fixedSplineDistances[bestIndex];
            Vector3 worldPoint = fixedSplinePositions[bestIndex];
            const int MAX_ITERS = 20;
            var currIter = 0;
            const float MAX_DIFF = 0.01f;
            float diff = camera.WorldToViewportPoint(worldPoint).x - viewportX;

            while (Mathf.Abs(diff) > MAX_DIFF)
            {
                // The viewport error is used directly as the step: a point at x 0.62 for a target
                // of 0.5 gives diff 0.12 and lowers t by 0.12.
                t += -diff * 1f;
                worldPoint = spline.transform.TransformPoint(spline.GetDPoint(t).position);
                currIter++;
                if (currIter == MAX_ITERS)
                    break;

                var viewportPoint = camera.WorldToViewportPoint(worldPoint);
                diff = viewportPoint.x - viewportX;

                // if t is close to the beginning of the spline, then you cannot go behind of it, so we just break
                if (t <= 0 && diff > 0)
                    break;
                if (t >= splineLength && diff < 0)
                    break;

                // Clamping happens only after the end checks above, so an overshoot past either
                // end is caught before it is clamped away.
                t = Mathf.Clamp(t, 0, splineLength);
            }

            return worldPoint;
        }
    }
}
