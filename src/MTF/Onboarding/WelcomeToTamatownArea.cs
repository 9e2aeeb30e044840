using System.Collections;
using Pelsara.Framework.Services;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Camera;
using UnityEngine;
using UnityEngine.Playables;

namespace Pelsara.MTF.Onboarding
{
	/// <summary>
	/// The intro in front of the pet's house that the welcome window shows once: the house, the
	/// knock on the door, the pet stepping out to welcome the player, each a timeline played in
	/// turn. Its last steps, the loading of the first room that follows, are reported as it ends.
	/// </summary>
	public class WelcomeToTamatownArea : MonoBehaviour
	{
		[SerializeField] private CameraPositionComponent cameraPosition;
		[SerializeField] private PlayableDirector houseDirector;
		[SerializeField] private PlayableDirector knockDirector;
		[SerializeField] private PlayableDirector welcomeDirector;

		public void SetupCamera()
		{
			Services.CameraController.SetCameraPosition(cameraPosition);
		}

		public IEnumerator SequenceEnumerator()
		{
			WelcomeToTamatownHouseEvent.Send();
			yield return PlayEnumerator(houseDirector);

			WelcomeToTamatownKnockEvent.Send();
			yield return PlayEnumerator(knockDirector);

			WelcomeToTamatownWelcomeToTamatownEvent.Send();
			yield return PlayEnumerator(welcomeDirector);

			// The window closes after this and the first room shows in the house, loaded at the start, so no loading
			// follows.
			WelcomeToTamatownLoadingStartEvent.Send();
			WelcomeToTamatownLoadingEndEvent.Send();
		}

		private static IEnumerator PlayEnumerator(PlayableDirector director)
		{
			director.Play();
			while (director.state == PlayState.Playing)
			{
				yield return null;
			}
		}
	}
}
