using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Animations;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Drives the hide-and-seek round: the guide walks toward the nearest hiding spot in view,
	/// hints play on a timer, and the end sequence starts once every hidden tamagotchi is found and
	/// settled.
	/// </summary>
	public class ARHideAndSeekArea : SingletonBehaviour<ARHideAndSeekArea>
	{
		[SerializeField]
		[Tooltip( "Time after which a tamagotchi give away effect should be played" )]
		private float hintTime = 5f;

		[SerializeField]
		private PlayableDirector IntroDirector;

		[SerializeField]
		private Transform mametchiSeekingTransform;

		[SerializeField]
		private AudioContext allfoundAudio;
		[SerializeField]
		private AudioContext tamaFoundAudio;
		[SerializeField]
		private AudioContext[] mametchiReactionFoundAudio;
		private int tamagotchiFoundAudioIndex;
		[SerializeField]
		private AudioContext[] mametchiLaughingAudio;

		// The Mametchi
		private GameObject   mametchiGO; 
		/// <summary>
		/// Lazily resolved from the location registry, so the scene object must exist by the first
		/// access.
		/// </summary>
		private GameObject   MametchiGO                    => mametchiGO          == null ? mametchiGO          = LocationID.ARMametchi.GameObject                         : mametchiGO;
		private TamagotchiBehaviour   mametchiBehaviour;
		private TamagotchiBehaviour   MametchiBehaviour    => mametchiBehaviour   == null ? mametchiBehaviour   = MametchiGO.GetComponent<TamagotchiBehaviourSubPrefab>().Instance : mametchiBehaviour;
		private WalkingController     mametchiWalkingController;
		private WalkingController     MametchiWalkingController => mametchiWalkingController == null ? mametchiWalkingController = MametchiGO.GetComponent<WalkingController>()              : mametchiWalkingController;
		private ARHideBehaviour       mametchiCurrentSeekBehaviour;
		private float                 hiddenTamagotchiSeenTime;
		private float                 timeLeftToGiveHint;

		// Hide and seek locations
		private List<ARHideBehaviour> arHideBehaviours;
		/// <summary>
		/// Built once on first access; the order here is the order used by hints and by the
		/// closest-spot scan.
		/// </summary>
		public  List<ARHideBehaviour> ARHideBehaviours     => arHideBehaviours == null ? arHideBehaviours = new List<ARHideBehaviour>() { LocationID.ARKuchipatchi.GameObject.GetComponent<ARHideBehaviour>(), LocationID.ARLovelitchi.GameObject.GetComponent<ARHideBehaviour>(), LocationID.ARMemetchi.GameObject.GetComponent<ARHideBehaviour>()} : arHideBehaviours;
		private bool                  FoundAllTamagotchis  => ARHideBehaviours.TrueForAll( t => t.Found );

		/// <summary>
		/// Each hide behaviour disables itself at the end of its found animation, so this only
		/// becomes true once every pop-out walk has finished.
		/// </summary>
		private bool                  AllTamagotchisReadyForCelebration  => ARHideBehaviours.TrueForAll( t => !t.enabled );

		/// <summary>
		/// Plays the intro sequence and lets you find tamagotchis in the area
		/// </summary>
		public IEnumerator DoIntroEnumerator()
		{
			// The guide's idle, eyes and self-update are set only after the timeline releases it,
			// so the timeline never fights these changes.
			yield return IntroDirector.PlayAndWaitFor();
			MametchiBehaviour.Animator.Play( TamagotchiAnimatorStates.AdultARSeekingIdle.StateName );
			MametchiBehaviour.ResetEyes();
			// One frame passes before self-update is turned on, giving the animator state a frame
			// to apply.
			yield return null;
			MametchiWalkingController.SetUpdateSelf( true );

			Routine.Start( FindingTamagotchiEnumerator() );

		}

		/// <summary>
		/// Lets you find tamagotchis in the area
		/// </summary>
		private IEnumerator FindingTamagotchiEnumerator()
		{
			// Counts down once per loop pass; one pass takes at least one frame, so this is
			// roughly seconds but runs slower when a found sequence is in progress.
			timeLeftToGiveHint = hintTime;


			while ( !FoundAllTamagotchis )
			{
				yield return UpdateFindingTamagotchisEnumerator();

				timeLeftToGiveHint -= Time.deltaTime;
				if ( timeLeftToGiveHint <= 0 )
				{
					GiveHiddenTamagotchiHint();
					// Reset after every hint, so with the default of 5 a hint plays about every 5
					// seconds while nothing is found.
					timeLeftToGiveHint = hintTime;
				}
			}

			// When Mametchi is done walking, stop it
			yield return MametchiWalkingController.WaitForWalkingCompleteEnumerator();

			// As soon as all have been found, look at the camera
			mametchiBehaviour.FocusEyes( Services.CameraController.CurrentCamera.transform, TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead );

			// Wait for all tamagotchi to have been found
			while ( !AllTamagotchisReadyForCelebration )
			{
				yield return null;
			}

			allfoundAudio.Play();

			WindowID.AREndSequence.Window.Open();

			// Five laughs with 0.8 to 2 second gaps, so this lasts roughly 4 to 10 seconds.
			yield return LaughingEnumerator();

		}
		private IEnumerator LaughingEnumerator()
		{
			for (int i =0;i<5;++i)
			{
				mametchiLaughingAudio[UnityEngine.Random.Range(0,mametchiLaughingAudio.Length)].Play();
				yield return new WaitForSeconds(UnityEngine.Random.Range(.8f,2.0f));
				
			}
		}
		
	

		/// <summary>
		/// Keeps track of tamagotchis to find;
		///     is in screen and close enough => let Mametchi walk there and look at it for a while
		///     has been found => move immediately to FoundArea
		/// </summary>
		private IEnumerator UpdateFindingTamagotchisEnumerator()
		{
			// Find closest location to Mametchi in screen

			var closestARHideBehaviourDistanceSqr = 99999f;
			// Stays null when no unfound spot is in view, which the target-change check treats as
			// losing the target.
			ARHideBehaviour closestARHideBehaviour = null;
			for ( int i = 0; i < ARHideBehaviours.Count; i++ )
			{
				var arHideBehaviour = ARHideBehaviours[i];
				if ( arHideBehaviour.Found )
				{
					continue;
				}

				// If tamagotchi was recently made visible, pop it out of its hiding place and let it be found
				if ( arHideBehaviour.HasTamagotchiBeenFound() )
				{
					// Only one find is handled per call; the scan restarts on the next pass so the
					// list is read after the found state has changed.
					yield return TamagotchiFound( arHideBehaviour );
					timeLeftToGiveHint = hintTime;
					yield break;
				}

				// Cache closest tamagotchi according to Mametchi
				var shouldMametchiSeek = arHideBehaviour.IsInScreenAndRange();
				if ( shouldMametchiSeek )
				{
					var distance = arHideBehaviour.GetDistanceToCameraSqr();
					if ( distance < closestARHideBehaviourDistanceSqr )
					{
						closestARHideBehaviourDistanceSqr = distance;
						closestARHideBehaviour = arHideBehaviour;
					}
				}

			}

			// A target change, including to or from null, resets the seen timer so glow timing
			// starts fresh for the new spot.
			if ( mametchiCurrentSeekBehaviour != closestARHideBehaviour )
			{
				// Our target changed, walk there
				hiddenTamagotchiSeenTime = 0;
				mametchiCurrentSeekBehaviour = closestARHideBehaviour;

				if ( mametchiCurrentSeekBehaviour != null )
				{
					var tamagotchiTransform = mametchiCurrentSeekBehaviour.MametchiSeekPosition;
					MametchiWalkingController.WalkTo(
						tamagotchiTransform.position,
						autoTurn: true,
						turnTarget: tamagotchiTransform.position + tamagotchiTransform.forward
					);
				}
			}
			else
			{
				// Check if we see it for a while now
				if ( mametchiCurrentSeekBehaviour != null )
				{
					if ( mametchiCurrentSeekBehaviour.IsTamagotchiSeen() )
					{
						hiddenTamagotchiSeenTime += Time.deltaTime;
						// Glow starts after more than 2 seconds of unbroken sight and repeats on
						// every later frame while seen.
						if ( hiddenTamagotchiSeenTime > 2f )
						{
							mametchiCurrentSeekBehaviour.Glow();
						}
					}
					else
					{
						hiddenTamagotchiSeenTime = 0;
					}
				}
			}

			if ( MametchiWalkingController.IsMoving )
			{
				// Reset Mametchi's eyes when moving away
				MametchiBehaviour.ResetEyes();
			}
			else
			{
				// Just eye to cam when not moving around
				MametchiBehaviour.FocusEyes( Services.CameraController.CurrentCamera.transform, TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead );
			}

			// Guarantees each pass takes a frame, so the outer loop never spins without yielding.
			yield return null;
		}

		/// <summary>
		/// Gives a hint to  the user about an AR position which (s)he should approach so the tamagotchi can be seen
		/// </summary>
		private void GiveHiddenTamagotchiHint()
		{
			//Always do it in a different order
			var randomHintStartIndex = UnityEngine.Random.Range(0,arHideBehaviours.Count);
			// A random start lets hints cycle through spots; it wraps round to the start and stops
			// there, so nothing plays when every spot is found.
			int pickHint = randomHintStartIndex;
			do
			{
            
				if(!arHideBehaviours[pickHint].Found)
				{
					arHideBehaviours[pickHint].PlayGiveAwayEffect();	
					break;
				}
				else
				{
					//this one was already found so continue until we find one that wasn't found
					pickHint = (pickHint+1)%arHideBehaviours.Count;
				}
			}
			while(pickHint!=randomHintStartIndex);
			
		}

		/// <summary>
		/// Mametchi is showing which tamagotchi it is seeking
		/// </summary>
		public bool ShowGetCloserHint => hiddenTamagotchiSeenTime >= 2f;

		/// <summary>
		/// Tamagotchi has been found
		/// </summary>
		/// <param name="arHideBehaviour"></param>
		private IEnumerator TamagotchiFound( ARHideBehaviour arHideBehaviour )
		{
			// Cleared so the get-closer hint does not stay up during the found sequence.
			hiddenTamagotchiSeenTime = 0;
			WindowID.ARHideAndSeek.Window.gameObject.GetComponent<ARHideAndSeekWindow>().ShowFoundTamagotchi(arHideBehaviour.name);
			tamaFoundAudio.Play();
			
			// Moves one clip forward per find; with three spots the array needs at least three
			// clips.
			mametchiReactionFoundAudio[tamagotchiFoundAudioIndex].Play();
			tamagotchiFoundAudioIndex++;

			if ( MametchiWalkingController.IsMoving )
			{
				MametchiWalkingController.Stop();
			}
			MametchiBehaviour.FocusEyes( arHideBehaviour.transform, TrackingOptions.UseEyes | TrackingOptions.UseBody | TrackingOptions.UseHead );
			// A short pause lets the guide turn toward the found tamagotchi before it pops out.
			yield return new WaitForSeconds( .5f );

			// Animate it
			Routine.Start( arHideBehaviour.FoundEnumerator() );

			// Cheer for it
			MametchiBehaviour.Animator.CrossFade( TamagotchiAnimatorStates.AdultARCheer.StateName, .2f );
			yield return new WaitForSeconds( 2f );
			MametchiBehaviour.ResetEyes();
			MametchiBehaviour.Animator.CrossFade( TamagotchiAnimatorStates.AdultARSeekingIdle.StateName, .2f );

			// Walk back
			MametchiWalkingController.WalkTo( mametchiSeekingTransform.position );
		}
	}
}
