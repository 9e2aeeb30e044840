/*
 * Keeps a splash canvas with the version text visible until initialization finishes, then fades it
 * out and destroys it. While the instance exists, CanSeeThrough reports the public flag, which
 * turns true just before the fade. Once the instance is gone, the property returns true.
 */
namespace Pelsara.MTF.Initialization
{
    using System.Collections;
    using DG.Tweening;
    using Pelsara.Framework.Core;
    using Pelsara.Framework.Routines;
    using Pelsara.MTF.Building;
    using Pelsara.MTF.General;
    using Pelsara.MTF.GameStateMachines;
    using Pelsara.MTF.UI.Generic;
    using UnityEngine;

    public class SplashScreen : SingletonBehaviour<SplashScreen>
    {
        #region Serialized fields
        [SerializeField]
        private Canvas canvas = null;

        [SerializeField]
        private CanvasGroup canvasGroup = null;

        [SerializeField]
        private StyledText versionText = null;
        #endregion

        public bool canSeeThrough = false;

        public static bool CanSeeThrough
        {
            get
            {
                if (Instance == null)
                {
                    return true;
                }

                return Instance.canSeeThrough;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            this.versionText.Text = "v" + BuildEnvironment.Instance.VersionAsString;
            this.canvas.enabled = true;

            Events.Core.OnInitializationFinished += this.OnInitializationFinished;
        }

        private void OnInitializationFinished()
        {
            Routine.Start(this.HideEnumerator(), this);
        }

        /// <summary>
        /// Unsubscribing keeps the event from calling into a destroyed splash screen.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            Events.Core.OnInitializationFinished -= this.OnInitializationFinished;
        }

        /// <summary>
        /// Waits five frames and then for unused assets to unload, dispatches the closing event,
        /// fades alpha to zero over half a second, and destroys the object. Destroy is deferred to
        /// the end of the frame, so the finished event and the game-state deactivation still run
        /// afterwards.
        /// </summary>
        private IEnumerator HideEnumerator()
        {
            for (int i = 0; i < 5; ++i)
            {
                yield return null;
            }

            yield return Resources.UnloadUnusedAssets();

            this.canSeeThrough = true;

            Events.Core.OnSplashScreenClosing.Dispatch();

            yield return this.canvasGroup.DOFade(0.0f, 0.5f).WaitForCompletionEnumerator();

            Destroy(this.gameObject);

            Events.Core.OnSplashScreenFinished.Dispatch();
            GameState.Initialization.Deactivate();
        }
    }
}
