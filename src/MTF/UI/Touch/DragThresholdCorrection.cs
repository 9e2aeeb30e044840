/*
 * Scales the event system's drag threshold with screen DPI using integer maths: at 420 dpi, 6 *
 * 420 / 210 gives 12 pixels.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.UI.Touch
{
	public class DragThresholdCorrection : MonoBehaviour
	{
		[SerializeField]
		private int baseThreshold = 6;
		[SerializeField]
		private int baseDPI = 210;

		void Start()
		{
			int calculatedThreshold = baseThreshold * (int)Screen.dpi / baseDPI;
			EventSystem.current.pixelDragThreshold = calculatedThreshold;
		}
	}
}
