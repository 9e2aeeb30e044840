/*
 * Food the player drags to the creature or taps while it rests at its origin. A drop over a
 * FoodDropArea, or a tap, tries to eat. If eating isn't allowed, a reject animation plays and the
 * food eases back home. Eating blocks dragging, consumes one item, and flies the food into the
 * mouth. It then either destroys the object when none are owned or snaps it back with a pop, and
 * raises the eaten event. A static routine shared by all food ends the eating sequence once the
 * creature's animator returns to idle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

using DG.Tweening;

using Pelsara.Framework.Attributes;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Animations;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;

using static Pelsara.MTF.Events;

namespace Pelsara.MTF.Activities.Eating
{
	public class FoodBehaviour : Draggable, IPointerClickHandler
	{
		private Animator animator;
		private const string ANIMATOR_DRAGGING_PARAMETER = "Dragging";
		[SerializeField]
		[ReadOnly]
		private FoodItem foodItem;
		/// <summary>
		/// Static, so all food instances share one wait. A new bite stops the previous wait, and
		/// only the latest bite ends the sequence.
		/// </summary>
		private static Routine waitForIdleRoutine;
		private readonly WaitForEndOfFrame waitForEndOfFrame = new WaitForEndOfFrame();

		private Events.Event onEatenEvent = new Events.Event(null);
		public event System.Action OnEatenEvent{add{onEatenEvent += value;}remove{onEatenEvent -= value;}}

		private bool isLiked;

		protected override void Awake()
		{
			animator = GetComponent<Animator>();
			base.Awake();
		}

		public FoodItem FoodItem {get{ return this.foodItem; }}

		protected override void Update()
		{
			base.Update();

			if(isDragging)
			{
				// While dragging, the creature's eyes and head follow the food. The Invert flag is
				// added when eating can't be performed right now.
				if(ActivityID.Eating.CheckIfCanPerform())
				{
					ActiveTamagotchiVisual.Instance.FocusEyes(this.transform.position, TrackingOptions.UseEyes | TrackingOptions.UseHead);
				}
				else
				{
					ActiveTamagotchiVisual.Instance.FocusEyes(this.transform.position, TrackingOptions.UseEyes | TrackingOptions.UseHead | TrackingOptions.Invert);
				}
			}
		}

		public override void Initialize(Plane foodDragPlane)
		{
			base.Initialize(foodDragPlane);
			
			this.transform.localPosition = Vector3.zero;
			this.transform.localScale = Vector3.one;

			// Computed once here from the foodItem that OnValidate linked. DragStart passes it to
			// the animator as 1 or 0.
			this.isLiked = ActiveTamagotchi.Instance.TamagotchiID.LikesFood(foodItem);
		}

		/// <summary>
		/// Only resets the target, so Update eases the food home. It also ends the eating sequence
		/// right away.
		/// </summary>
		public void BackToOrigin()
		{
			localTargetPosition = Vector3.zero;

			this.transform.localScale = Vector3.one;
			TamagotchiAnimatorParameters.EatingDraggingFood.Set(false);
			GameState.InSequence.Deactivate(ActivityID.Eating);
		}

		/// <summary>
		/// Teleports instantly and re-enables dragging that Eat disabled. It leaves the sequence
		/// running, because the idle wait ends it.
		/// </summary>
		private void ForceToOrigin()
		{
			this.canDrag = true;
			this.localTargetPosition = Vector3.zero;
			this.transform.localPosition = localTargetPosition;

			this.transform.localScale = Vector3.one;
			TamagotchiAnimatorParameters.EatingDraggingFood.Set(false);
		}

		private void TryEat()
		{
			if(ActivityID.Eating.CheckIfCanPerform() == false)
			{
				TamagotchiAnimatorParameters.EatingReject.Set();

				BackToOrigin();
				return;
			}

			Eat();
		}

		private void Eat()
		{
			canDrag = false;

			TamagotchiAnimatorParameters.EatingEat.Set();
			TamagotchiAnimatorParameters.EatingDraggingFood.Set(false);
			this.FoodItem.Eat();
			
			Transform mouthTransform = ActiveTamagotchiVisual.Instance.TamagotchiBehaviour.MouthTransform;

			//check if there is a mouth transform
			if(mouthTransform == null)
			{
				//finish eating right away
				OnEaten();
			}
			else
			{
				Routine.Start(MoveToMouthEnumerator(mouthTransform));
			}

			// Runs on both paths, so the sequence ends only after the eat animation plays out,
			// even when OnEaten already fired.
			StartWaitForIdle();
		}

		private void StartWaitForIdle()
		{
			if(waitForIdleRoutine != null)
			{
				//restart the routine
				waitForIdleRoutine.Stop();
			}

			waitForIdleRoutine = Routine.Start(WaitForIdleEnumerator());
		}

		/// <summary>
		/// Without an animator this waits a fixed 2 seconds. Otherwise it waits for idle to stop
		/// and then start again.
		/// </summary>
		IEnumerator WaitForIdleEnumerator()
		{
			if(ActiveTamagotchiVisual.Instance.Animator == null)
			{
				yield return new WaitForSeconds(2f);
			}
			else
			{
				yield return ActiveTamagotchiVisual.Instance.Animator.WaitForTagStop(TamagotchiAnimatorTags.Idle);

				yield return ActiveTamagotchiVisual.Instance.Animator.WaitForTagStart(TamagotchiAnimatorTags.Idle);
			}
			
			GameState.InSequence.Deactivate(ActivityID.Eating);
		}

		private IEnumerator MoveToMouthEnumerator(Transform mouthTransform)
		{
			var startPosition = this.transform.position;
			var timer = 0f;
			var finishTime = 0.2f;

			// t is timer/0.2. At timer 0.1, t is 0.5, the scale is 0.5 and the sine lift is
			// sin(π/2)·0.1 = 0.1. The mouth is read every frame, so the food tracks a moving
			// mouth.
			while(timer <= finishTime)
			{
				yield return waitForEndOfFrame;

				timer += Time.deltaTime;

				var mouthPosition = mouthTransform.position;
				var currentPosition = Vector3.Lerp(startPosition, mouthPosition, timer/finishTime);

				//do some upward movement
				currentPosition.y += Mathf.Sin((timer/finishTime) * Mathf.PI) * 0.10f;

				this.transform.position = currentPosition;
				this.transform.localScale = Vector3.one * (1f - (timer/finishTime));
			}
			
			OnEaten();
		}

		private void OnEaten()
		{
			//if the food item is eaten all of them then remove this from the collection
			if(this.foodItem.OwnedCount == 0)
			{
				// Unity defers Destroy to the end of the frame, so the dispatch below still runs
				// for the last item.
				Destroy(this.gameObject);
			}
			else
			{
				ForceToOrigin();
				this.transform.localScale = Vector3.one * 0.1f;
				// Regrows from 10% to full size over 0.1 seconds to show the next item.
				this.transform.DOScale(1f, 0.1f);
			}

			onEatenEvent.Dispatch();
		}

#region Callbacks

		public override void DragStart(PointerEventData eventData)
		{
			base.DragStart(eventData);

			//the first food item starts the interaction
			if(GameState.InSequence.IsInState == false)
			{
				GameState.InSequence.Activate(ActivityID.Eating);
			}

			animator.SetBool(ANIMATOR_DRAGGING_PARAMETER, true);
			TamagotchiAnimatorParameters.EatingDraggingFood.Set(true);
			TamagotchiAnimatorParameters.EatingLikeStatus.Set(isLiked ? 1 : 0);
		}
		public override void DragEnd(PointerEventData eventData)
		{
			base.DragEnd(eventData);

			animator.SetBool(ANIMATOR_DRAGGING_PARAMETER, false);
			ActiveTamagotchiVisual.Instance.ResetEyes();
			
			Ray mouseRay = RectTransformUtility.ScreenPointToRay(eventData.pressEventCamera, eventData.position);
			
			// Checks every hit within 5 units. The first collider with a FoodDropArea on itself or
			// a parent triggers the eat attempt. A miss sends the food home.
			var raycastHits = Physics.RaycastAll(mouseRay, 5f);

			for(var countDown = 0; countDown < raycastHits.Length; ++countDown)
			{
				if(raycastHits[countDown].collider.GetComponentInParent<FoodDropArea>() != null)
				{
					TryEat();
					return;
				}
			}

			BackToOrigin();
		}
#endregion Callbacks

#region IPointerClickHandler
		public void OnPointerClick(PointerEventData eventData)
		{
			// Tapping only eats when the food is within 0.1 units of its origin (squared 0.01), so
			// taps mid-drag or mid-return are ignored.
			if((transform.localPosition - Vector3.zero).sqrMagnitude > 0.01f)
			{
				return;
			}

			TryEat();
		}
#endregion IPointerClickHandler

		/// <summary>
		/// Links an unset foodItem to the first FoodItem whose Prefab is this component. On prefabs
		/// it logs a mismatch, and it forces the collider to be a trigger.
		/// </summary>
		protected virtual void OnValidate()
		{
			if(FoodItem.Values == null)
			{
				return;
			}

			//this makes sure that all prefabs connected to the food Item connect back to the prefabs
			if(this.foodItem == null)
			{
				for(var index = 0; index < FoodItem.Values.Count; ++index)
				{
					var foodItem = FoodItem.Values[index];

					if(foodItem.Prefab == this)
					{
						this.foodItem = foodItem;
						break;
					}
				}
			}
			else if(gameObject.IsPrefab())
			{
				//only prefabs can change it value and it might point to the incorrect prefab
				if(this.foodItem.Prefab != this)
				{
					Debug.LogErrorFormat(gameObject, "{0} is connected to {1} which is connected to {2} instead", this, foodItem, foodItem.Prefab);
				}
			}

			var collider = GetComponent<Collider>();
			if(!collider.isTrigger)
			{
				collider.isTrigger = true;
			}
		}

		protected override void UpdatePositionOnDrag(PointerEventData eventData)
		{
			base.UpdatePositionOnDrag(eventData);
			
			// Keeps the food from going below its local origin and pins its depth at 0.2.
			localTargetPosition.y = Mathf.Max(0f, localTargetPosition.y);
			localTargetPosition.z = 0.2f;
		}
	}
}
