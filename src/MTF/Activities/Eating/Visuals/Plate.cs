using System;
using DG.Tweening;
using Pelsara.Framework.Animations;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Activities.Eating.Visuals
{
    /// <summary>
    /// Component attached to the plate prefab logic with food items. In additional we play the display animation here
    /// Script contains next functionality, could be divided into separate parts:
    ///     - Raycast and drag the plate to the eat zone and perform eating animation
    ///     - Move and scale animations
    ///     - Visual logic related to the eating
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class Plate : MonoBehaviour, IOnDespawn
    {
        [SerializeField]
        private Transform spawnPivot;
        [SerializeField]
        private AnimationCurve scaleCurve;

        private FoodBehaviour foodBehaviour;
        private Animator animator;

        private const string ANIMATOR_DRAGGING_PROPERTY = "Dragging";
        /// <summary>
        /// Named as the "zero" scale but set to 1, so showing from inactive starts at full size and
        /// hiding scales to 1, meaning StartVisibleAnimation never visibly grows or shrinks the
        /// plate.
        /// </summary>
        private const float SCALE_ZERO_VALUE = 1;

        private FoodItem foodItem;
        public FoodItem FoodItem
        {
            get { return foodItem; }
        }

        private Events.Event<Plate> onEatenEvent = new Events.Event<Plate>();

        public event Action<Plate> OnEatenEvent
        {
            add { onEatenEvent += value; }
            remove { onEatenEvent -= value; }
        }

        private Plane foodDragPlane;
        private Tween scaleTween;
        private Tween moveTween;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void Initialize(Plane foodDragPlane)
        {
            this.foodDragPlane = foodDragPlane;
            transform.localScale = Vector3.one;
        }

        private void OnDestroy()
        {
            Clear();
        }

        /// <summary>
        /// Clear only food related instances, no clear of the animations is done here
        /// </summary>
        private void Clear()
        {
            // Unsubscribing goes through IsNotNull, while the Destroy below uses Unity's null
            // check, so a food object already destroyed is only skipped where the Unity check
            // applies.
            if (foodBehaviour.IsNotNull())
            {
                foodBehaviour.OnDragStartEvent -= OnDragStart;
                foodBehaviour.OnDragEndEvent -= OnDragEnd;
                foodBehaviour.OnEatenEvent -= OnEaten;
            }

            if (foodBehaviour != null)
            {
                Destroy(foodBehaviour.gameObject);
            }

            foodBehaviour = null;
            foodItem = null;
        }

        #region Animations

        /// <summary>
        /// Start visible state animation, means animation from display to idle and vice versa
        /// </summary>
        public void StartVisibleAnimation(bool show, float duration)
        {   
            // Kill(true) completes any running tween first, so a hide that was cut short still
            // runs its OnComplete and leaves the plate inactive before this call decides what to
            // do.
            if (scaleTween != null)
            {
                scaleTween.Kill(true);
            }

            if (moveTween != null)
            {
                moveTween.Kill(true);
            }

            if (show && !gameObject.activeSelf)
            {
                transform.localScale = Vector3.one * SCALE_ZERO_VALUE;
                gameObject.SetActive(true);
            }

            // Hiding a plate that is already inactive starts no tween, so no OnComplete is queued.
            if (!show && !gameObject.activeSelf)
            {
                return;
            }

            scaleTween = transform.DOScale(show ? 1 : SCALE_ZERO_VALUE, duration).SetEase(scaleCurve);

            // Disable only if hiding
            if (!show)
            {
                scaleTween.OnComplete(() => gameObject.SetActive(false));
            }
        }

        /// <summary>
        /// Animate the scaling process when need to remove the plate from the table
        /// </summary>
        public void StartRemoveAnimation(float duration, Action onComplete = null)
        {
            if (scaleTween != null)
            {
                scaleTween.Kill(true);
            }

            if (moveTween != null)
            {
                moveTween.Kill(true);
            }

            if (!gameObject.activeSelf)
            {
                return;
            }

            // Scales to 0.01 rather than 0, which keeps the transform free of a zero scale while
            // still looking gone.
            scaleTween = transform.DOScale(0.01f, duration).SetEase(scaleCurve);
            scaleTween.OnComplete(() =>
            {
                gameObject.SetActive(false);
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }

        /// <summary>
        /// Move and scale animation
        /// </summary>
        /// <param name="fromPosition">Position where move should start</param>
        /// <param name="targetPosition">Position where move should end</param>
        public void StartVisibleAnimation(Vector3 fromPosition, Vector3 targetPosition, bool show, float duration)
        {
            StartVisibleAnimation(show, duration);

            // Position is set after StartVisibleAnimation has killed the old move tween, so the
            // previous tween can't overwrite this start position.
            transform.localPosition = fromPosition;
            moveTween = transform.DOLocalMove(targetPosition, duration).SetEase(Ease.InOutSine);
        }
        #endregion

        /// <summary>
        /// Instantiate linked food and add the access of eating to the player
        /// </summary>
        public void AddFoodItem(FoodItem foodItem)
        {
            this.foodItem = foodItem;

            // The food is parented under spawnPivot and subscribed here; Clear is the only place
            // that unsubscribes and destroys it, so call Clear before adding a second food item or
            // the first one leaks.
            foodBehaviour = Instantiate(foodItem.Prefab, spawnPivot);
            foodBehaviour.Initialize(foodDragPlane);
            foodBehaviour.OnDragStartEvent += OnDragStart;
            foodBehaviour.OnDragEndEvent += OnDragEnd;
            foodBehaviour.OnEatenEvent += OnEaten;           
        }

        public bool IsEmpty
        {
            get { return foodItem == null; }
        }

        private void OnEaten()
        {
            // The plate keeps its food while the player still owns more of it; only at zero owned
            // is it cleared, so IsEmpty turns true before listeners hear of the eating.
            if (foodItem.OwnedCount == 0)
            {
                Clear();
            }

            onEatenEvent.Dispatch(this);
        }

        #region Animator_updates
        private void OnDragStart(Draggable draggable)
        {
            animator.SetBool(ANIMATOR_DRAGGING_PROPERTY, true);
        }

        private void OnDragEnd(Draggable draggable)
        {
            animator.SetBool(ANIMATOR_DRAGGING_PROPERTY, false);          
        }
        #endregion

        #region Vendor_interface_impl
        /// <summary>
        /// Plates should be Disabled and reinitialized when setting the Food Item
        /// To avoid situations when there is an animation in progress of the plate
        /// </summary>
        void IOnDespawn.OnDespawn()
        {
            Clear();

            if (scaleTween != null)
            {
                scaleTween.Kill();
                scaleTween = null;
            }

            if (moveTween != null)
            {
                moveTween.Kill();
                moveTween = null;
            }
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;

        }
        #endregion
    }
}
