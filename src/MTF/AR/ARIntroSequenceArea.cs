using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Environments.Buttons;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.UI.Onboarding;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Pelsara.Framework.Audio;
using Pelsara.MTF.StateMachines;

namespace Pelsara.MTF.AR
{
	public class ARIntroSequenceArea : SingletonBehaviour<ARIntroSequenceArea>
	{
		private const string KNOCK_ON_HOUSE_TRIGGER = "Ring";

		[SerializeField]
		private AnimatorSubPrefab houseAnimatorSubPrefab;
		[SerializeField]
		private PlayableDirector exitHouseDirector;
		[SerializeField]
		private EnvironmentButton doorButton;

		[SerializeField]
		private AudioContext doorbellAudio;
		[SerializeField]
		private AudioContext environmentPopinSound;

		/// <summary>
		/// Plays the house animation, show house entering cinematics, and calls the callback once done
		/// </summary>
		/// <param name="callback"></param>
		public void StartIntroSequence(Action callback)
		{
			Routine.Start(IntroSequenceEnumerator(callback));
			Routine.Start(PlayPopinSound());
		}

		
		private IEnumerator PlayPopinSound()
		{
			// Five pops at gaps of 0.25, 0.22, 0.19, 0.16 and 0.13 seconds, speeding up while the
			// environment appears.
			for (int i = 0; i < 5; ++i)
			{
				yield return new WaitForSeconds(.25f - i * .03f);
				environmentPopinSound.SetRandomPitch(.2f);
				environmentPopinSound.Play();
			}
		}

		/// <summary>
		/// Enumerator, plays tamagotchi realisation around its house, house animations,showing a cart door, after animations are done, exiting sequence plays, after when done return to AR view.
		/// </summary>
		/// <param name="callback"></param>
		private IEnumerator IntroSequenceEnumerator(Action callback)
		{
			yield return null;


			var tamagotchiGO = LocationID.ARMametchi.GameObject;
			// Kept hidden until the door opens, so it does not show before the exit timeline.
			tamagotchiGO.SetActive(false);

			HandOverlay.Instance.PointAt(
				component         : doorButton,
				handAnimation     : HandAnimation.None,
				targetOffsetY     : 0f,
				targetOffsetX     : 0f,
				text: "knock here"
			);

			// Runs once; raising the limit would ask for more knocks.
			for ( int knockCount = 0; knockCount < 1; knockCount++ )
			{
				yield return doorButton.WaitForClick(this);
				houseAnimatorSubPrefab.Instance.SetTrigger( KNOCK_ON_HOUSE_TRIGGER );
				doorbellAudio.Play();
			}

			HandOverlay.Instance.Hide();

			//show mametchi when the door has opened
			yield return new WaitForSeconds(.3f);
			tamagotchiGO.SetActive(true);
			yield return exitHouseDirector.PlayAndWaitFor();

			// Invoked only after the exit timeline finishes.
			callback();

			
		}
	}
}
