/*
 * Runs the evolution cutscene timeline. The main camera track is bound to the current game camera,
 * and Setup parents the incoming Tamagotchi under this sequence and hands it to the second
 * TamagotchiInSequence binder. PlayEnumerator moves the game camera under an animated transform so
 * the timeline moves it, lines up a character camera with it, plays to the end and then puts the
 * camera back under its old parent.
 */
namespace Pelsara.MTF.Gameplay.Evolution
{
	using Framework.Services;
	using General;
	using MTF.Camera;
	using MTF.Timelines;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.Timeline;

	public class EvolutionSequenceController : SequenceController
	{
		[SerializeField]
		Transform cameraOffsetTransform;

		[SerializeField]
		Transform cameraAnimationTransform;

		[SerializeField]
		AspectCamera characterAspectCamera;

		[SerializeField]
		TrackAsset mainCameraTrack;

		[SerializeField]
		CameraPositionComponentBase gameCameraPosition;

		/// <summary>
		/// The playable graph is evaluated once, and only if it is valid, so a graph that was never
		/// built isn't touched.
		/// </summary>
		protected override void TestInternal()
		{
			SetupGameCamera();

			var playableGraph = PlayableDirector.playableGraph;

			if ( playableGraph.IsValid() )
				PlayableDirector.playableGraph.Evaluate();
		}

		void SetupGameCamera()
		{
			Services.CameraController.SetCameraPosition(gameCameraPosition);
			// Binding the real game camera's GameObject lets the main camera track animate that
			// camera rather than a copy.
			PlayableDirector.SetGenericBinding(mainCameraTrack, Services.CameraController.CurrentCamera.gameObject);
		}

		public void Setup( GameObject toTamagotchi )
		{
			toTamagotchi.transform.SetParent(transform);
			toTamagotchi.transform.ResetLocal();

			// Index 1 picks the second TamagotchiInSequence binder; with fewer than two binders
			// this throws.
			this.GetBindersByType<TamagotchiInSequence>()[1].Setup(toTamagotchi);
			SetupGameCamera();
		}

		public IEnumerator PlayEnumerator()
		{
			var gameAspectCamera = Services.CameraController.AspectCamera;

			var gameCameraGO = gameAspectCamera.gameObject;
			var restoreCameraParent = gameCameraGO.transform.parent;
			// The offset transform takes the camera's world pose, so after reparenting and
			// ResetLocal the camera starts from where it was, plus whatever the animation
			// transform adds.
			cameraOffsetTransform.position = gameCameraGO.transform.position;
			cameraOffsetTransform.rotation = gameCameraGO.transform.rotation;

			gameCameraGO.transform.SetParent(cameraAnimationTransform);
			gameCameraGO.transform.ResetLocal();

			// The character camera copies the game camera's new pose and field-of-view settings so
			// both render from the same view.
			characterAspectCamera.transform.transform.position = gameCameraGO.transform.position;
			characterAspectCamera.transform.transform.rotation = gameCameraGO.transform.rotation;

			characterAspectCamera.FieldOfView = gameAspectCamera.FieldOfView;
			characterAspectCamera.FixateFieldOfViewLerp = gameAspectCamera.FixateFieldOfViewLerp;

			yield return PlayAndWaitFor(stop: true);

			// SetParent keeps the world pose by default, so the camera stays where the timeline
			// left it while going back under its old parent.
			gameCameraGO.transform.SetParent(restoreCameraParent);
		}
	}
}
