/*
 * Subscribes to the window service's show and hide events once the service exists, sets visibility
 * from the currently open windows, and then recomputes it on each event for a listed window ID;
 * onlyShowNeverHide stops later hides.
 */
using System.Linq;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI
{
	/// <summary>
	/// Shows its object while one of its windows is shown and hides it when none is; hidden at
	/// once from the start.
	/// </summary>
	public class ShowInWindow : MonoBehaviour
	{
		[SerializeField]
		private WindowID[] windowIDs;

		[SerializeField]
		protected bool onlyShowNeverHide;

		private void Awake()
		{
			Services.References.WindowService.WaitForInstance(windowService =>
			{
				windowService.OnShowWindowEvent += OnWindowChanged;
				windowService.OnHideWindowEvent += OnWindowChanged;
				SetVisibility(IsInShownWindow(windowService), true);
			});
		}

		private void OnDestroy()
		{
			// Subscribing waits for the service, so unsubscribing is skipped when the service
			// never became ready.
			if (Services.References.WindowService.IsReady)
			{
				Services.WindowService.OnShowWindowEvent -= OnWindowChanged;
				Services.WindowService.OnHideWindowEvent -= OnWindowChanged;
			}
		}

		private void OnWindowChanged(Window window)
		{
			if (windowIDs.Contains(window.ID))
			{
				SetVisibility(IsInShownWindow(Services.WindowService), false);
			}
		}

		private bool IsInShownWindow(IWindowService windowService)
		{
			return windowService.OpenWindows.Any(window => windowIDs.Contains(window.ID));
		}

		protected virtual void SetVisibility(bool visible, bool force)
		{
			// Force lets the first check hide the object despite onlyShowNeverHide, so it starts
			// out matching the open windows.
			if (visible || !onlyShowNeverHide || force)
			{
				gameObject.SetActive(visible);
			}
		}
	}
}
