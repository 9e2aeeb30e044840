/*
 * Scene component that ties a memorable moment location ID to the environment button, optional
 * particle anchor and camera placed in the scene. It returns itself as the reported component,
 * which lets MemorableMomentLocationID hand this component back through its Location property.
 */
using Pelsara.MTF.Camera.Memories;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Environments.Buttons;
using Pelsara.MTF.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.MTF.Memories
{
	public class MemorableMomentLocation : LocationReporter<MemorableMomentLocation>
	{
		[SerializeField]
		private MemorableMomentLocationID memorableMomentLocationID;
		
		[SerializeField]
		private EnvironmentButton environmentButton;
		
		[SerializeField]
		[Tooltip("If left empty, particle will be parented to environment button transform")]
		private Transform customParticleTransform;
		
		[SerializeField]
		private MemorableMomentCamera camera;
		
		public override LocationID LocationID
		{
			get { return memorableMomentLocationID; }
		}
		
		protected override MemorableMomentLocation Component
		{
			get { return this; }
		}
		
		public EnvironmentButton EnvironmentButton
		{
			get { return environmentButton; }
		}
		
		public Transform CustomParticleTransform
		{
			get { return customParticleTransform; }
		}
		
		public MemorableMomentCamera Camera
		{
			get { return camera; }
		}
		
		/// <summary>
		/// TamaTownMemorableMoment uses this to decide whether the new-moment particle is spawned
		/// under the custom transform or under the environment button.
		/// </summary>
		public bool HasCustomParticleTransform()
		{
			return customParticleTransform != null;
		}
	}
}
