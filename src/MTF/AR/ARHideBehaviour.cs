/*
 * Each hideable tamagotchi carries this component, which stays disabled until something enables
 * it. On enable it switches off walking, plays a poof, snaps to its ARHideSpot and plays its
 * hiding state. Visibility, distance and found checks all forward to that spot. FoundEnumerator
 * marks it found, plays the found animation, optionally climbs out of the spot, walks to
 * showAfterFoundTransform and then disables itself. ARHideAndSeekArea waits for every tamagotchi
 * to reach that disabled state before it celebrates.
 */
using System.Collections;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Component for tamagotchi to find when using the AR view
	/// </summary>
	[ RequireComponent( typeof( TamagotchiBehaviourSubPrefab ) ) ]
	public class ARHideBehaviour : MonoBehaviour
	{
		[ SerializeField, TamagotchiAnimatorState ]
		private string  state;
		[ SerializeField, TamagotchiAnimatorState ]
		private string  foundState;
		[ SerializeField, TamagotchiAnimatorState ]
		[Tooltip("If set, played after the found state, used to get back to a state from where we can walk")]
		private string  moveOutOfHidingSpot;
		[ SerializeField ]
		private float   outOfHidingSpotDuration = .33f;
		[ SerializeField ]
		private float   crossFadeDuration       = .5f;
		[ SerializeField ]
		private ARHideSpot arHideSpot;

		[ SerializeField ]
		private Transform showAfterFoundTransform;
		[ SerializeField ]
		private GameObject poofParticles;
		[ SerializeField ]
		private AudioContext poofAudio;
		

		private bool   found;
		private bool    initialized;
		public bool    Found => found;

		private TamagotchiBehaviourSubPrefab tamagotchiBehaviour;

		private void Awake()
		{
			// OnEnable does its hiding setup only after this point, when the component is enabled
			// again later.
			enabled = false;
			initialized = true;
			tamagotchiBehaviour = GetComponent<TamagotchiBehaviourSubPrefab>();
		}

		private void OnEnable()
		{
			// OnEnable skips all setup until Awake has set this flag and fetched
			// tamagotchiBehaviour.
			if ( !initialized )
			{
				return;
			}

			// Walking stays off while hidden, and FoundEnumerator turns self-update back on before
			// walking out.
			gameObject.GetComponent<WalkingController>().Disable();

			ShowPoofEffect();


			transform.position = arHideSpot.transform.position;
			transform.rotation = arHideSpot.transform.rotation;
			// A zero or negative duration plays the state instantly, while the default .5 blends
			// over half a second.
			if ( crossFadeDuration > 0f )
			{
				tamagotchiBehaviour.Instance.Animator.CrossFade( state, crossFadeDuration );
			}
			else
			{
				tamagotchiBehaviour.Instance.Animator.Play( state );
			}
		}

		private void ShowPoofEffect()
		{
			poofAudio.Play();
			var particlesGO = Instantiate( poofParticles );
			particlesGO.transform.position = transform.position;
			var particles = particlesGO.GetComponent<ParticleSystem>();
			// The poof object removes itself once its particle system's main duration has passed.
			UnityEngine.Object.Destroy( particlesGO, particles.main.duration );
		}

		/// <summary>
		/// These members forward to the hide spot, so the spot's position decides visibility and
		/// range, not this tamagotchi's.
		/// </summary>
		public Transform MametchiSeekPosition => arHideSpot.MametchiSeekPosition;

		public bool IsInScreenAndRange() => arHideSpot.IsInScreenFocus();

		public float GetDistanceToCameraSqr() => arHideSpot.GetDistanceToCameraSqr();

		public bool IsTamagotchiSeen() => arHideSpot.IsTamagotchiSeen();

		public bool HasTamagotchiBeenFound() => arHideSpot.HasTamagotchiBeenFound();

		/// <summary>
		/// Shows a particle effect near the hiding position which indicates  there is something hidden there
		/// </summary>
		public void PlayGiveAwayEffect()
		{
			arHideSpot.PlayGiveAwayEffect();
		}

		/// <summary>
		/// Lets the tamagotchi glow if its been seen for a while
		/// </summary>
		public void Glow()
		{
			GetComponent<ARGlowTamagotchi>().Glow();
		}

		/// <summary>
		/// Once found, plays an animation announcing yourself
		/// </summary>
		public IEnumerator FoundEnumerator()
		{
			// Setting this first lets FoundAllTamagotchis and the per-frame scan in
			// ARHideAndSeekArea skip this tamagotchi at once.
			found = true;
			GetComponent<ARGlowTamagotchi>().CleanUp();
			tamagotchiBehaviour.Instance.Animator.Play( foundState );
			// Waiting one frame lets the animator enter foundState before its clip length is read,
			// and the wait ends .2s early, so a 1.5s clip waits 1.3s.
			yield return null;
			var foundAnimationDuration = tamagotchiBehaviour.Instance.Animator.GetCurrentAnimatorStateInfo( 0 ).length;
			yield return new WaitForSeconds( foundAnimationDuration - .2f );

			if ( !string.IsNullOrEmpty( moveOutOfHidingSpot ) )
			{
				tamagotchiBehaviour.Instance.Animator.Play( moveOutOfHidingSpot );
				yield return tamagotchiBehaviour.Instance.transform.DOMoveY( 0f, outOfHidingSpotDuration ).WaitForCompletionEnumerator();
			}

			tamagotchiBehaviour.Instance.Animator.CrossFade( TamagotchiAnimatorStates.Idle.StateName, .1f );
			yield return new WaitForSeconds( .2f );

			var walkingController = gameObject.GetComponent<WalkingController>();
			// Self-update has to be on again before WalkTo moves the object.
			walkingController.SetUpdateSelf( true );
			walkingController.WalkTo( showAfterFoundTransform.position, autoTurn: true, turnTarget: showAfterFoundTransform.position + showAfterFoundTransform.forward );

			yield return walkingController.WaitForWalkingCompleteEnumerator();

			// ARHideAndSeekArea's celebration check waits for this disabled state.
			enabled = false;
		}
	}
}
