/*
 * Holds the set of environment entries, checks in the editor that their scene paths are unique and
 * exist on disk, and maps a loaded Unity scene back to its entry by path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

using Pelsara.Framework.Enums;

namespace Pelsara.MTF.Environments
{
	[CreateAssetMenu(menuName = "Database/EnvironmentScenes", fileName = "EnvironmentScenes")]
	public class EnvironmentScenes : Enum<EnvironmentScene>
	{
		/// <summary>
		/// Each path counts on first occurrence; later duplicates are logged and skipped, so
		/// existence is checked once per distinct path.
		/// </summary>
		protected override void OnValidate() {
			base.OnValidate();

			HashSet<string> paths = new HashSet<string>();
			for (int i = 0; i < items.Count; i++) {
				EnvironmentScene item = (EnvironmentScene)items[i];
				if (paths.Contains(item.ScenePath)) {
					Debug.LogError("Duplicate scene path registered as environment scene: " + item.ScenePath, item);
				}
				else {
					if (File.Exists(item.ScenePath) == false) {
						Debug.LogError("Scene path does not exist: " + item.ScenePath, item);
					}
					paths.Add(item.ScenePath);
				}
			}
		}

		/// <summary>
		/// Linear ordinal match on path; returns the first match, or null for non-environment
		/// scenes.
		/// </summary>
		public static EnvironmentScene FindEnvironmentScene(Scene scene) {
			for (int i = 0; i < Values.Count; i++) {
				EnvironmentScene environmentScene = Values[i];
				if (environmentScene.ScenePath == scene.path) {
					return environmentScene;
				}
			}
			return null;
		}
	}
}
