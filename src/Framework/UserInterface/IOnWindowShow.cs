using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
	/// <summary>
	/// Callback run when a window starts to show.
	/// </summary>
	public interface IOnWindowShow 
    {
		void OnWindowShow ();
	}
}
