/*
 * Moves an object in its parent's local space toward a target point, easing there each frame, and
 * lets the pointer drag that target along a plane. Drag begin, move and end arrive through the
 * event-system handler interfaces. Begin and end go through virtual DragStart and DragEnd, which
 * set isDragging and raise the start and end events. Each pointer move recomputes the target by
 * casting a ray onto the plane given to Initialize.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Activities.Eating
{
	[RequireComponent(typeof(Collider))]
	public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public bool IsDragging {get{ return isDragging; }}

		protected bool isActive;
		protected Vector3 localTargetPosition;

		private Plane dragPlane;
		protected bool isDragging;
		/// <summary>
		/// Starts false, but Awake and Initialize both set it true. Subclasses clear it to block
		/// new drags and the end-of-drag callback.
		/// </summary>
		protected bool canDrag = false;
		
		public delegate void VoidDelegate();
		
		public event Action<Draggable> OnDragStartEvent;
		public event Action<Draggable> OnDragEndEvent;

		protected virtual void Awake()
		{
			this.localTargetPosition = Vector3.zero;
			this.canDrag = true;
		}

		public void SetLocalTargetPosition(Vector3 localTargetPosition)
		{
			this.localTargetPosition = localTargetPosition;
		}

		public virtual void Initialize(Plane dragPlane)
		{
			this.dragPlane = dragPlane;
			this.canDrag = true;
		}
		
		/// <summary>
		/// Covers 30% of the remaining distance each frame, so going from 1 toward 0 the position
		/// reads 1, 0.7, 0.49 and only approaches the target.
		/// </summary>
		protected virtual void Update()
		{
			//move to the target position
			this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, localTargetPosition, 0.3f);
		}

#region Callbacks

		public virtual void DragStart(PointerEventData eventData)
		{
			this.isDragging = true;

			DispatchOnDragStartEvent();
		}
		public virtual void DragEnd(PointerEventData eventData)
		{
			this.isDragging = false;

			DispatchOnDragEndEvent();
		}

		private void DispatchOnDragStartEvent()
		{
			if(OnDragStartEvent != null)
			{
				OnDragStartEvent(this);
			}
		}
		private void DispatchOnDragEndEvent()
		{
			if(OnDragEndEvent != null)
			{
				OnDragEndEvent(this);
			}
		}

#endregion Callbacks

#region IDragHandler
		void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
		{
			if(!canDrag)
			{
				return;
			}

			DragStart(eventData);

			UpdatePositionOnDrag(eventData);
		}

		protected virtual void UpdatePositionOnDrag(PointerEventData eventData)
		{
			float distanceToPlane;
			Ray mouseRay = RectTransformUtility.ScreenPointToRay(eventData.pressEventCamera, eventData.position);

			if(dragPlane.Raycast(mouseRay, out distanceToPlane))
			{
				// The hit point is converted into the parent's space because Update applies the
				// target as localPosition. A ray that misses the plane leaves the target
				// unchanged.
				this.localTargetPosition = this.transform.parent.InverseTransformPoint(mouseRay.origin + mouseRay.direction * distanceToPlane);
			}

		}

		void IDragHandler.OnDrag(PointerEventData eventData)
		{
			if(!canDrag || !isDragging)
			{
				return;
			}

			UpdatePositionOnDrag(eventData);
		}

		void IEndDragHandler.OnEndDrag(PointerEventData eventData)
		{
			if(!isDragging)
			{
				return;
			}

			// Food in the middle of a bite can't be dragged, so it can't be dropped (and eaten) again either.
			if(!canDrag)
			{
				return;
			}

			DragEnd(eventData);
		}

#endregion IDragHandler
	}
}
