using System;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using UnityEngine;
using UnityEngine.XR.iOS;

namespace Pelsara.MTF.AR
{
	/// <summary>
	/// Follows the planes the AR session detects and reports the largest one until the player
	/// fixes it as the ground of the AR scene.
	/// </summary>
	[ServiceInterface]
	public class PlaneAnchorService : AutoRegisterService<PlaneAnchorService>
	{
		public event Action<ARPlaneAnchor> OnLargestPlaneSizeUpdatedEvent;

		public event Action<ARPlaneAnchor> OnPlaneFixatedEvent;

		private ARPlaneAnchor largestPlane;

		private bool hasPlane;

		private bool isFixated;

		private void OnEnable()
		{
			UnityARSessionNativeInterface.ARAnchorAddedEvent += OnAnchorChanged;
			UnityARSessionNativeInterface.ARAnchorUpdatedEvent += OnAnchorChanged;
		}

		private void OnDisable()
		{
			UnityARSessionNativeInterface.ARAnchorAddedEvent -= OnAnchorChanged;
			UnityARSessionNativeInterface.ARAnchorUpdatedEvent -= OnAnchorChanged;
		}

		/// <summary>
		/// Freezes the largest plane found so far; later plane updates are ignored.
		/// </summary>
		public void FixateAnchor()
		{
			isFixated = true;
			if (OnPlaneFixatedEvent != null)
			{
				OnPlaneFixatedEvent(largestPlane);
			}
		}

		private void OnAnchorChanged(UnityARAnchorData data)
		{
			if (isFixated)
			{
				return;
			}

			ARPlaneAnchor plane = new ARPlaneAnchor
			{
				identifier = data.identifier,
				transform = UnityARMatrixOps.GetMatrix(data.transform),
				alignment = ARPlaneAnchorAlignment.ARPlaneAnchorAlignmentHorizontal,
				center = new Vector3(data.center.x, data.center.y, data.center.z),
				extent = new Vector3(data.extent.x, data.extent.y, data.extent.z),
			};

			// The largest plane is replaced by a bigger one, and follows its own updates.
			if (hasPlane && plane.identifier != largestPlane.identifier && plane.extent.x * plane.extent.z <= largestPlane.extent.x * largestPlane.extent.z)
			{
				return;
			}

			largestPlane = plane;
			hasPlane = true;
			if (OnLargestPlaneSizeUpdatedEvent != null)
			{
				OnLargestPlaneSizeUpdatedEvent(largestPlane);
			}
		}
	}
}
