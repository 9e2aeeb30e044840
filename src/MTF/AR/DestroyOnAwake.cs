using UnityEngine;

namespace Pelsara.MTF.AR
{
	public class DestroyOnAwake : MonoBehaviour
	{
		// Because we don't want Unity to destroy the gameobject at the wrong time (renderer stuff does not work yet if its too fast somehow)
		private void Awake()
		{
			// Removes the object on creation, before any of its other scripts run.
			Destroy( gameObject );
		}
	}
}
