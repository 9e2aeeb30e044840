using UnityEngine;

namespace Pelsara.MTF.Analytics
{
	/// <summary>
	/// A component that sends one configured analytics event when a scene or prefab event (a
	/// button's click, an animation event) calls Send.
	/// </summary>
	public abstract class AnalyticsBehaviourBase : MonoBehaviour
	{
		/// <summary>
		/// The name of the event this component sends, as listed in the analytics events sheet.
		/// </summary>
		protected abstract string EventName { get; }

		protected abstract void SendEvent();

		public void Send()
		{
			SendEvent();
		}
	}
}
