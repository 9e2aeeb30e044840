/*
 * Three checks build on each other here. IsInScreenFocus needs the spot in front of the camera and
 * in the central viewport region. IsTamagotchiSeen also needs no hiding-blocker collider between
 * the camera and the spot. HasTamagotchiBeenFound also needs the camera within foundRange.
 */
using Pelsara.Framework.Services;
using UnityEngine;

namespace Pelsara.MTF.AR
{
	public class ARHideSpot : MonoBehaviour
	{
		[SerializeField]
		private Transform mametchiSeekPosition;
		public Transform MametchiSeekPosition => mametchiSeekPosition;

		[SerializeField]
		private GameObject giveAwayParticlePrefab;

		[ SerializeField ]
		private float foundRange = 3f;
		[ SerializeField ]
		private float hintRange = 10f;

		public bool IsInScreenFocus()
		{
			var camera    = Services.CameraController.CurrentCamera;
			var viewPos   = camera.WorldToViewportPoint( transform.position );
			// Viewport coordinates run from 0 to 1, and only the middle 60% on each axis counts,
			// so x=0.15 is rejected. A negative z means the spot is behind the camera.
			if (viewPos.x < 0.2f || viewPos.x > 0.8f || viewPos.y < 0.2f || viewPos.y > 0.8f || viewPos.z < 0 )
			{
				return false;
			}

			return true;
		}

		public float GetDistanceToCameraSqr()
		{
			Vector3 camPos = Services.CameraController.CurrentCamera.transform.position;
			Vector3 spotPos = transform.position;
			return Vector3.SqrMagnitude( camPos - spotPos );
		}

		public bool IsTamagotchiSeen()
		{
			if ( !IsInScreenFocus() )
			{
				return false;
			}

			Vector3 camPos = Services.CameraController.CurrentCamera.transform.position;
			Vector3 spotPos = transform.position;
			var     toPos  = spotPos - camPos;
			var     ray    = new Ray( camPos, toPos.normalized );

			// The ray stops at the spot, so blockers behind it are ignored.
			if ( Physics.Raycast( ray, toPos.magnitude, Layers.HIDING_BLOCKER_MASK ) )
			{
				return false;
			}

			return true;
		}

		public bool HasTamagotchiBeenFound()
		{
			if ( !IsTamagotchiSeen() )
			{
				return false;
			}

			Vector3 camPos = Services.CameraController.CurrentCamera.transform.position;
			Vector3 spotPos = transform.position;

			// The check compares squared values, so with foundRange 3 the camera must be within 9
			// squared units.
			if ( Vector3.SqrMagnitude( camPos - spotPos ) > foundRange * foundRange )
			{
				return false;
			}

			return true;
		}

		public void PlayGiveAwayEffect()
		{
			var giveAwayParticleGO = Instantiate(giveAwayParticlePrefab);
			var giveAwayParticle   = giveAwayParticleGO.GetComponentInChildren<ParticleSystem>();
			// Parenting the effect to the spot keeps it there until it is destroyed after its
			// particle duration.
			giveAwayParticleGO.transform.SetParent(transform);
			giveAwayParticleGO.transform.localPosition = Vector3.zero;
			Destroy(giveAwayParticleGO, giveAwayParticle.main.duration);
		}
	}
}
