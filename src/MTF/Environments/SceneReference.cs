using System;
using UnityEngine;

namespace Pelsara.MTF.Environments
{
	/// <summary>
	/// Utility for serializing file paths to scenes and referencing them.
	/// </summary>
	[Serializable]
	public class SceneReference {
		/// <summary>
		/// Stores both the scene asset and its path. Nothing in this class reads them.
		/// </summary>
		[SerializeField]
		private UnityEngine.Object sceneObject;
		[SerializeField]
		private string scenePath;
	}
}
