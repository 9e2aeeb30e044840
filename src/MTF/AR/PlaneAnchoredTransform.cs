/*
 * The object hides itself on Awake and subscribes to the plane anchor service, either at once or
 * when the service is ready. When a plane is fixated, it waits one frame, then shows itself and
 * its ground, scaling the ground to the anchor's extent times 14.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using UnityEngine;
using UnityEngine.XR.iOS;

namespace Pelsara.MTF.AR
{
	public class PlaneAnchoredTransform : MonoBehaviour
	{
		[SerializeField]
		private Transform groundTransform;

		private ARPlaneAnchor planeAnchor;
		private void Awake()
		{
			var planeAnchorRef = Services.References.PlaneAnchorService;
			if ( planeAnchorRef.IsReady )
			{
				Initialize( Services.PlaneAnchorService );
			}
			else
			{
				Services.References.PlaneAnchorService.WaitForInstance( Initialize );
			}


			gameObject.SetActive(false);
		}

		private void Initialize( PlaneAnchorService planeAnchorService )
		{
			planeAnchorService.OnPlaneFixatedEvent += OnFixatedPlaneFixated;
		}

		private void OnFixatedPlaneFixated( ARPlaneAnchor _planeAnchor )
		{
			planeAnchor = _planeAnchor;
			Routine.WaitForNumberOfFrames(1, DelayToLetCameraUpdateFirst);
		}

		private void DelayToLetCameraUpdateFirst()
		{
			gameObject.SetActive( true );
			groundTransform.gameObject.SetActive( true );
			// For example, an extent of 0.5 on x gives a ground scale of 7 on x.
			groundTransform.localScale = planeAnchor.extent * 14;
		}
	}
}
