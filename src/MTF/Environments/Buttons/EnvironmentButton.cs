using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Environments.Buttons
{
	/// <summary>
	/// A tappable object in the world (its collider is the tap area). It reacts to taps only while
	/// activated, and then calls the action of whoever activated it.
	/// </summary>
	[RequireComponent(typeof(BoxCollider))]
	public class EnvironmentButton : MonoBehaviour, IPointerClickHandler
	{
		private object owner;

		private Action onClick;

		public bool IsActive => owner != null;

		public Vector3 ColliderExtents => GetComponent<Collider>().bounds.extents;

		public void Activate(object owner, Action onClick)
		{
			this.owner = owner;
			this.onClick = onClick;
		}

		/// <summary>
		/// Deactivates the button, unless someone else has activated it since.
		/// </summary>
		public void Deactivate(object owner)
		{
			if (this.owner != owner)
			{
				return;
			}
			this.owner = null;
			onClick = null;
		}

		/// <summary>
		/// Activates the button and ends at the next tap on it.
		/// </summary>
		public IEnumerator WaitForClick(MonoBehaviour owner)
		{
			bool clicked = false;
			Activate(owner, () => clicked = true);
			while (!clicked)
			{
				yield return null;
			}
			Deactivate(owner);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (onClick != null)
			{
				onClick();
			}
		}
	}
}
