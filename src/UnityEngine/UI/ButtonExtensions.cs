/*
 * Lets a coroutine wait for a button's next click: a temporary listener sets a flag that is polled
 * every frame, and then the listener is removed.
 */
using System.Collections;

namespace UnityEngine.UI
{
	public static class ButtonExtensions
	{
		/// <summary>
		/// Ends at the button's next click.
		/// </summary>
		public static IEnumerator WaitForClick(this Button button)
		{
			bool clicked = false;
			Events.UnityAction onClick = () => clicked = true;
			button.onClick.AddListener(onClick);
			while (!clicked)
			{
				yield return null;
			}
			button.onClick.RemoveListener(onClick);
		}
	}
}
