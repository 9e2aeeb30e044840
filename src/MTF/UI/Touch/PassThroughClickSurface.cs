/*
 * Passes a click on an overlay graphic through to whatever lies behind it. On a real click,
 * meaning little pointer travel, it briefly stops being a raycast target and raycasts everything
 * under the pointer. It walks each hit in order through its parents for click handlers, and the
 * first allowed handler gets the click and ends the search. An optional restriction list limits
 * which handlers may receive it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Touch
{
	public class PassThroughClickSurface : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		bool debugLog;
		[SerializeField]
		bool passThroughPointerClick = true;

		private IPointerClickHandler[] restrictClicksTo;

		Graphic graphic;
		readonly List<RaycastResult> raycastResultCache = new List<RaycastResult>();
		readonly List<IPointerClickHandler> clickHandlerCache = new List<IPointerClickHandler>();

		protected virtual void Awake()
		{
			graphic = GetComponent<Graphic>();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (graphic == null || !passThroughPointerClick) { return; }
			if (EventSystem.current == null) { return; }

			if (!IsClick(eventData))
			{
				if (debugLog)
				{
					Debug.Log("Clicked, but was not a click.");
				}
				return;
			}

			// Turning raycastTarget off keeps this surface out of the results, so the click can't
			// come back to itself; it is turned back on right after the raycast.
			graphic.raycastTarget = false;

			raycastResultCache.Clear();
			EventSystem.current.RaycastAll(eventData, raycastResultCache); // We need to RaycastAll to see what's behind this overlay
			graphic.raycastTarget = true;

			if (raycastResultCache.Count > 0)
			{
				for (int i = 0; i < raycastResultCache.Count; i++)
				{
					RaycastResult current = raycastResultCache[i];
					// Collects click handlers on the hit object and its ancestors into the reused
					// list, so a child element's own parent handler can take the click.
					current.gameObject.GetComponentsInParent(false, clickHandlerCache);
					bool pointerTargetFound = false;
					for (int j = 0; j < clickHandlerCache.Count; j++)
					{
						// A null restriction allows every handler; an empty array allows none.
						if (restrictClicksTo != null && !CheckIfIsAllowed(clickHandlerCache[j]))
						{
							if (debugLog)
							{
								Debug.Log("Was not allowed to click " + clickHandlerCache[j], (MonoBehaviour)clickHandlerCache[j]);
							}
							continue;
						}
						if (debugLog)
						{
							Debug.Log("Passing click to " + clickHandlerCache[j], (MonoBehaviour)clickHandlerCache[j]);
						}
						clickHandlerCache[j].OnPointerClick(eventData);
						if (debugLog)
						{
							Debug.Log("Passed click to " + clickHandlerCache[j], (MonoBehaviour)clickHandlerCache[j]);
						}
						pointerTargetFound = true;
						break;
					}

					if (pointerTargetFound)
					{
						break;
					}
				}
			}

			raycastResultCache.Clear();
			clickHandlerCache.Clear();
		}

		public void SetInputRestriction(params IPointerClickHandler[] clickHandlers)
		{
			restrictClicksTo = clickHandlers;
		}

		/// <summary>
		/// Allowed travel is screen width times dpi over 10000: at 1080 pixels wide and 400 dpi,
		/// the limit is 43.2 pixels.
		/// </summary>
		public static bool IsClick(PointerEventData eventData)
		{
			return (eventData.pressPosition - eventData.position).magnitude < (Screen.width * Screen.dpi) / (10000f);
		}

		private bool CheckIfIsAllowed(IPointerClickHandler targetClickHandler)
		{
			for (int i = 0; i < restrictClicksTo.Length; i++)
			{
				IPointerClickHandler clickHandler = restrictClicksTo[i];
				if (object.Equals(clickHandler, targetClickHandler))
				{
					return true;
				}
			}
			return false;
		}
	}
}
