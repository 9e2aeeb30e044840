using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.Arcade
{
	/// <summary>
	/// The part of an arcade entry that differs by its interaction: it shows the option and acts
	/// when its button is clicked.
	/// </summary>
	public abstract class InteractiveOptionGUI : MonoBehaviour
	{
		[SerializeField]
		private GenericButtonSubprefab button;

		private void Awake()
		{
			button.OnClickEvent += OnClick;
		}

		private void OnDestroy()
		{
			button.OnClickEvent -= OnClick;
		}

		protected abstract void OnClick();

		public abstract void Initialize(InteractiveOption interactiveOption);
	}
}
