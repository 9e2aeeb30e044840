using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Audio;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Where Mametchi eats the food thrown to it in the AR demo: its props show while the give-food
	/// step runs, and the eat and reject reactions are played here.
	/// </summary>
	public class AREatingArea : SingletonBehaviour<AREatingArea>
	{
		[SerializeField]
		private GameObject eatingProps;

		[SerializeField]
		private float biteDuration = .5f;

		[SerializeField]
		private AudioContext eatAudio;

		[SerializeField]
		private AudioContext rejectAudio;

		private TamagotchiBehaviour Mametchi => LocationID.ARMametchi.GameObject.GetComponent<TamagotchiBehaviourSubPrefab>().Instance;

		public void Activate()
		{
			eatingProps.SetActive( true );
		}

		public void Deactivate()
		{
			eatingProps.SetActive( false );
		}

		/// <summary>
		/// Mametchi, which stopped up to stopDistance from the food, takes the food into its mouth and
		/// eats it up. Ends when the eat animation has played.
		/// </summary>
		public IEnumerator Eat( GameObject food, float stopDistance )
		{
			TamagotchiBehaviour mametchi = Mametchi;
			mametchi.FocusEyes( food.transform.position, TrackingOptions.UseEyes | TrackingOptions.UseHead );
			mametchi.Animator.CrossFade( TamagotchiAnimatorStates.AdultAREat.StateName, .2f );

			Vector3 mouthPosition = mametchi.MouthTransform != null ? mametchi.MouthTransform.position : mametchi.transform.position;
			yield return food.transform.DOMove( mouthPosition, biteDuration ).WaitForCompletionEnumerator();
			eatAudio.Play();
			yield return food.transform.DOScale( 0f, biteDuration ).WaitForCompletionEnumerator();

			yield return WaitForCurrentState( mametchi );
			mametchi.ResetEyes();
			mametchi.Animator.CrossFade( TamagotchiAnimatorStates.AdultARIdle.StateName, .2f );
		}

		/// <summary>
		/// Mametchi turns the food down. Ends when the reject animation has played.
		/// </summary>
		public IEnumerator DontEat( GameObject food, float stopDistance )
		{
			TamagotchiBehaviour mametchi = Mametchi;
			mametchi.FocusEyes( food.transform.position, TrackingOptions.UseEyes | TrackingOptions.UseHead );
			mametchi.Animator.CrossFade( TamagotchiAnimatorStates.AdultARRejectFish.StateName, .2f );
			rejectAudio.Play();

			yield return WaitForCurrentState( mametchi );
			mametchi.ResetEyes();
			mametchi.Animator.CrossFade( TamagotchiAnimatorStates.AdultARIdle.StateName, .2f );
		}

		private static IEnumerator WaitForCurrentState( TamagotchiBehaviour tamagotchi )
		{
			// One frame lets the animator enter the new state before its length is read.
			yield return null;
			yield return new WaitForSeconds( tamagotchi.Animator.GetCurrentAnimatorStateInfo( 0 ).length );
		}
	}
}
