using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Callback run once a window has been shown.
    /// </summary>
    public interface IOnWindowShown
    {
		void OnWindowShown();
	}
}
