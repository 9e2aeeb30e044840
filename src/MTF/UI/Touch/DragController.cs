/*
 * Makes an invisible drag surface that tracks one pointer at a time and raises begin, drag and end
 * events; clicks go through the pass-through base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Touch
{
	public class DragController : PassThroughClickSurface, IDragHandler, IBeginDragHandler, IEndDragHandler
	{
		private Image image;

		public delegate void OnDragDelegate(PointerEventData data);

		/// <summary>
		/// Alpha zero hides the Image while keeping it a raycast target for drag events. base.Awake
		/// runs afterwards so the base class picks up this Image as its Graphic.
		/// </summary>
		protected override void Awake()
		{
			image = gameObject.GetOrAddComponent<Image>();
			image.color = new Color(0, 0, 0, 0);
			base.Awake();
		}

		void Start()
		{

		}

		private bool isTouching;
		public bool IsTouching { get { return isTouching; } }
		private int pointerId;

		public event OnDragDelegate OnDragBeginEvent;
		public event OnDragDelegate OnDragEndEvent;
		public event OnDragDelegate OnDragEvent;

		void IDragHandler.OnDrag(PointerEventData eventData)
		{
			if (!enabled) { return; }
			if (pointerId != eventData.pointerId)
			{
				return;
			}

			if (OnDragEvent != null)
			{
				OnDragEvent(eventData);
			}
		}

		void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
		{
			if (!enabled) { return; }
			// A second pointer starting a drag is ignored, and its drag and end events then fail
			// the pointerId check.
			if (isTouching) { return; }
			pointerId = eventData.pointerId;
			isTouching = true;

			if (OnDragBeginEvent != null)
			{
				OnDragBeginEvent(eventData);
			}
		}

		void IEndDragHandler.OnEndDrag(PointerEventData eventData)
		{
			if (!enabled) { return; }
			if (pointerId != eventData.pointerId)
			{
				return;
			}
			isTouching = false;

			if (OnDragEndEvent != null)
			{
				OnDragEndEvent(eventData);
			}
		}

		/// <summary>
		/// End events are dropped while disabled, so this reset keeps a stale touch from blocking
		/// the next begin.
		/// </summary>
		void OnDisable()
		{
			isTouching = false;
		}
	}
}
