/*
 * Controls the shared widget windows that sit around screens. DefaultBackButton is a single
 * back-button window whose input can be blocked while it stays visible. ShowDefaultWindowsOnShow
 * opens or closes each widget window according to serialized flags when its own window shows, or
 * only when code asks it to.
 */
namespace Pelsara.MTF.UI.DefaultWindows
{
	[UnityEngine.RequireComponent(typeof(Pelsara.Framework.UserInterface.Window))]
	public class DefaultBackButton : Pelsara.MTF.UI.Generic.SingletonWindow<Pelsara.MTF.UI.DefaultWindows.DefaultBackButton>, Pelsara.Framework.UserInterface.IOnWindowHidden
	{
		[UnityEngine.SerializeField]
		private Pelsara.MTF.UI.Generic.GenericButtonSubprefab button;
		
		[UnityEngine.SerializeField]
		private UnityEngine.CanvasGroup canvasGroup;
		
		public UnityEngine.Transform GetButtonTransform()
		{
			return this.button.transform;
		}
		
		/// <summary>
		/// Only the CanvasGroup's interactable flag changes; the button stays visible.
		/// </summary>
		public void SetInteractible(bool interactible)
		{
			this.canvasGroup.interactable = interactible;
		}

		/// <summary>
		/// Hiding always restores interactivity, so a block set during one screen does not carry
		/// over to the next time the button is shown.
		/// </summary>
		void Pelsara.Framework.UserInterface.IOnWindowHidden.OnWindowHidden()
		{
			this.SetInteractible(true);
		}
		
	}
	public class ShowDefaultWindowsOnShow : UnityEngine.MonoBehaviour, Pelsara.Framework.UserInterface.IOnWindowShow
	{
		/// <summary>
		/// Defaults: main buttons and currency are on, every other widget is off.
		/// </summary>
		[UnityEngine.Header("Widgets")]
		[UnityEngine.SerializeField]
		protected bool mainButtons = true;
		
		[UnityEngine.SerializeField]
		protected bool experienceMeter;
		
		[UnityEngine.SerializeField]
		protected bool currency = true;
		
		[UnityEngine.SerializeField]
		protected bool photoAlbumButton;
		
		[UnityEngine.SerializeField]
		protected bool defaultBackButton;
		
		[UnityEngine.SerializeField]
		private bool evolutionButton;
		
		[UnityEngine.SerializeField]
		[UnityEngine.Header("Options")]
		[UnityEngine.Tooltip("Use when a different flow is needed rather than the default OnWindowShow")]
		protected bool activatedFromCode;
		
		/// <summary>
		/// With activatedFromCode set, nothing happens here, and the owner must call
		/// SetWindowVisibilities or HideAll itself.
		/// </summary>
		void Pelsara.Framework.UserInterface.IOnWindowShow.OnWindowShow()
		{
			if (this.activatedFromCode)
			{
				return;
			}
			this.SetWindowVisibilities();
		}
		
		/// <summary>
		/// Each widget is opened when its flag is true and closed otherwise, so a widget left open
		/// by an earlier screen is closed when this screen's flag is false.
		/// </summary>
		public void SetWindowVisibilities()
		{
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.MainButtons, this.mainButtons);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.Currency, this.currency);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.ExperienceMeter, this.experienceMeter);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.DefaultBackButton, this.defaultBackButton);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.PhotoAlbumButton, this.photoAlbumButton);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.EvolutionButton, this.evolutionButton);
		}
		
		/// <summary>
		/// Closes all six widget windows whatever the flags say.
		/// </summary>
		public void HideAll()
		{
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.MainButtons, false);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.Currency, false);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.ExperienceMeter, false);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.DefaultBackButton, false);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.PhotoAlbumButton, false);
			ShowDefaultWindowsOnShow.SetWindowVisible(Pelsara.Framework.UserInterface.WindowID.EvolutionButton, false);
		}
		
		/// <summary>
		/// Closing passes false to Window.Close.
		/// </summary>
		private static void SetWindowVisible(Pelsara.Framework.UserInterface.WindowID windowID, bool visible)
		{
			if (visible)
			{
				windowID.Window.Open();
			}
			else
			{
				windowID.Window.Close(false);
			}
		}
		
	}
}
