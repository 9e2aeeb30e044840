/*
 * Loads the configured scenes additively during initialization, in list order, skipping any that
 * are already loaded. It makes the configured one the active scene. When the loop ends, it reports
 * ready to the Initializer and sets IsReady.
 */
namespace Pelsara.MTF.Initialization.Scenes
{
    using System.Collections;
    using System.Collections.Generic;
    using Pelsara.MTF.General;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    [NeedsInitializing]
    public class SceneLoader : SingletonBehaviour<SceneLoader>
    {
        private const string IN_FOLDER = "[MyTamagotchiForever]";

        [SerializeField]
        [SceneSelect(BuildScenes = false, InFolder = IN_FOLDER)]
        private List<string> sceneNames = null;

        [SerializeField]
        [SceneSelect(BuildScenes = false, InFolder = IN_FOLDER)]
        private string activeScene = null;

        public bool IsReady { get; private set; }

        private IEnumerator Start()
        {
            for (int i = 0; i < this.sceneNames.Count; ++i)
            {
                string scenePath = this.sceneNames[i];

                Scene scene = SceneManager.GetSceneByPath(scenePath);

                if (!scene.isLoaded)
                {
                    Debug.Log("Load scene " + scenePath);

                    SceneManager.LoadScene(scenePath, LoadSceneMode.Additive);

                    // Two frames pass after each load request, so the scene has finished loading
                    // before it can be made active or the next one is requested.
                    yield return null;
                    yield return null;
                }

                if (scenePath == this.activeScene)
                {
                    SceneManager.SetActiveScene(SceneManager.GetSceneByPath(scenePath));
                }
            }

            Initializer.ReportSystemReady(this);

            this.IsReady = true;
        }

        /// <summary>
        /// This editor check catches a non-empty active scene that is missing from the list, which
        /// Start would never set active.
        /// </summary>
        private void OnValidate()
        {
            if (!string.IsNullOrEmpty(this.activeScene) && !this.sceneNames.Contains(this.activeScene))
            {
                Debug.LogError("Active scene should be one of the scenes that are loaded");
            }
        }
    }
}
