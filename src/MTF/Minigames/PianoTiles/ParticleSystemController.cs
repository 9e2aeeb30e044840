using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	/// <summary>
	/// Plays, stops and clears the particle systems on its object and below it together.
	/// </summary>
	public class ParticleSystemController : MonoBehaviour
	{
		public void Play()
		{
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < systems.Length; i++)
			{
				systems[i].Play(false);
			}
		}

		public void Stop()
		{
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < systems.Length; i++)
			{
				systems[i].Stop(false);
			}
		}

		public void Clear()
		{
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < systems.Length; i++)
			{
				systems[i].Clear(false);
			}
		}
	}
}
