using DG.Tweening;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using UnityEngine;

namespace Pelsara.MTF.Minigames.PianoTiles
{
	/// <summary>
	/// The beat under the notes, four ticks per row: kick and snare in turn, with a hi-hat on every
	/// tick and percussion on every fourth once those layers have faded in. The bonus layer loops
	/// from the start and fades out while a bonus run is on screen.
	/// </summary>
	public class PianoTilesDrumMachine : MonoBehaviour
	{
		[SerializeField] private AudioKeyReference kickAudio;
		[SerializeField] private AudioKeyReference snareAudio;
		[SerializeField] private AudioKeyReference hiHatAudio;
		[SerializeField] private AudioKeyReference percussionAudio;
		[SerializeField] private AudioKeyReference bonusAudio;
		[SerializeField] private float fadeDuration = 1f;

		private int beat;
		private float hiHatVolume;
		private float percussionVolume;
		private AudioPlayer bonusAudioPlayer;
		private float bonusVolume = 1f;

		private void Start()
		{
			bonusAudioPlayer = bonusAudio.Play(this);
		}

		public void Tick()
		{
			PlayAt(beat % 2 == 0 ? kickAudio : snareAudio, 1f);

			if (hiHatVolume > 0f)
			{
				PlayAt(hiHatAudio, hiHatVolume);
			}

			if (percussionVolume > 0f && beat % 4 == 3)
			{
				PlayAt(percussionAudio, percussionVolume);
			}

			beat++;
		}

		public void FadeInHiHatAudio()
		{
			DOTween.To(() => hiHatVolume, x => hiHatVolume = x, 1f, fadeDuration);
		}

		public void FadeInPercussionAudio()
		{
			DOTween.To(() => percussionVolume, x => percussionVolume = x, 1f, fadeDuration);
		}

		public void FadeInBonusAudio()
		{
			FadeBonusAudio(1f);
		}

		public void FadeOutBonusAudio()
		{
			FadeBonusAudio(0f);
		}

		private void FadeBonusAudio(float volume)
		{
			DOTween.To(() => bonusVolume, x =>
			{
				bonusVolume = x;
				SetVolume(bonusAudioPlayer, x);
			}, volume, fadeDuration);
		}

		private void PlayAt(AudioKeyReference audio, float volume)
		{
			SetVolume(audio.Play(this), volume);
		}

		private static void SetVolume(AudioPlayer player, float volume)
		{
			if (player != null)
			{
				player.GetComponent<AudioSource>().volume = volume;
			}
		}
	}
}
