using UnityEngine;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.General;
using static Pelsara.MTF.Events.Core;

namespace Pelsara.MTF.Gameplay
{
	// Add 'OpenStartUpWindow' to your scene once and it will open the window.
	[DependsOn(typeof(Framework.UserInterface.IWindowService))]
	public class OpenStartUpWindow : MonoBehaviour
	{
		/// <summary>
		/// Waits for the window service before subscribing. Routing of interrupting windows starts
		/// only once the splash screen begins closing, not on scene start.
		/// </summary>
		void Start()
		{
			this.WaitForDependencies(OpenWindow);
		}

		static void OpenWindow()
		{
			OnSplashScreenClosing.Subscribe(() => InterruptingWindowScheduler.StartRouting());
		}
	}
}
