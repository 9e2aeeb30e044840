using UnityEngine;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Lets a hidden tamagotchi glow while the player looks at its hiding spot: each Glow call
	/// (one a frame) brightens the glow until it is full; CleanUp puts it out.
	/// </summary>
	public class ARGlowTamagotchi : MonoBehaviour
	{
		[SerializeField]
		private GameObject glowEffect;

		[SerializeField]
		private float glowInDuration = 1f;

		private float glowAmount;

		public void Glow()
		{
			glowAmount = Mathf.Min( 1f, glowAmount + Time.deltaTime / glowInDuration );
			glowEffect.SetActive( true );
			glowEffect.transform.localScale = Vector3.one * glowAmount;
		}

		public void CleanUp()
		{
			glowAmount = 0f;
			glowEffect.SetActive( false );
		}
	}
}
