/*
 * Implements the pointer click handler, but its body takes no action.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Tools
{
	public class PauseEditorOnClick : MonoBehaviour, IPointerClickHandler
	{
		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
		}
	}
}
