/*
 * Extends the framework Facebook service so that login, logout and score-load results reach UI
 * components inside open windows, and so that the player's level is posted as the Facebook score.
 * Startup waits for the window service. It then runs the base Awake, registers this instance as
 * IFacebookService and subscribes to level-up events. Each dispatch override calls the base
 * dispatch first. It then walks every open window, gathers the components that implement the
 * matching listener interface into a shared static list, and calls each of them.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.Social.Facebook;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using System.Collections.Generic;
using Pelsara.MTF.Analytics;

namespace Pelsara.MTF.Social.Facebook
{
    [ServiceInterface(Name = "FacebookService", Interface = typeof(IFacebookService))]
    [DependsOn(typeof(Framework.UserInterface.IWindowService))]
    public class TamagotchiFacebookService : FacebookService
    {
        /// <summary>
        /// Reusable buffers for GetComponentsInChildren, one per listener type and shared across
        /// dispatches. They hold components only while a dispatch runs and are cleared afterwards.
        /// </summary>
        private static readonly List<IOnFacebookLogin> loginListenerCache = new List<IOnFacebookLogin>();
        private static readonly List<IOnFacebookLogout> logoutListenerCache = new List<IOnFacebookLogout>();
        private static readonly List<IOnFacebookScoresLoaded> scoresLoadedListenerCache = new List<IOnFacebookScoresLoaded>();


        protected override void Awake()
        {
            // base.Awake is deferred to Initialize, so the base service does not start before the
            // window service it depends on is ready.
            this.WaitForDependencies(Initialize);
        }


        private void Initialize()
        {
            base.Awake();
            // Registration happens only after the dependency wait. OnDestroy removes it again.
            ServiceLocator.Instance.RegisterInstance<IFacebookService>(this);
            Events.Game.Player.OnLevelUp += OnLevelUp;
        }

        private void OnLevelUp(int levelIndex)
        {
            SubmitPlayerLevelIndex();
        }

        protected override void DispatchOnScoresLoadedSuccessEvent()
        {
            // The level is submitted before listeners run, so anything that reads the cached local
            // user during the dispatch already sees the current level.
            SubmitPlayerLevelIndex();
            base.DispatchOnScoresLoadedSuccessEvent();
            IList<Framework.UserInterface.Window> openWindows = Services.WindowService.OpenWindows;

            for (int i = 0; i < openWindows.Count; i++)
            {
                Framework.UserInterface.Window window = openWindows[i];

                scoresLoadedListenerCache.Clear();
                // Passing true includes inactive children, so listeners on hidden parts of a
                // window still get the call.
                window.GetComponentsInChildren(true, scoresLoadedListenerCache);

                for (int j = 0; j < scoresLoadedListenerCache.Count; j++)
                {
                    IOnFacebookScoresLoaded loginListener = scoresLoadedListenerCache[j];
                    loginListener.OnFacebookScoresLoaded();
                }
            }

            // Cleared after the last window so the static list keeps no component references
            // between dispatches.
            scoresLoadedListenerCache.Clear();
        }


        protected override void DispatchOnLoginWithPublishPermissionsSuccessEvent()
        {
            base.DispatchOnLoginWithPublishPermissionsSuccessEvent();
            IList<Framework.UserInterface.Window> openWindows = Services.WindowService.OpenWindows;

            for (int i = 0; i < openWindows.Count; i++)
            {
                Framework.UserInterface.Window window = openWindows[i];

                loginListenerCache.Clear();
                window.GetComponentsInChildren(true, loginListenerCache);

                for (int j = 0; j < loginListenerCache.Count; j++)
                {
                    IOnFacebookLogin loginListener = loginListenerCache[j];
                    loginListener.OnFacebookLogin();
                }
            }

            loginListenerCache.Clear();
        }

        private void SubmitPlayerLevelIndex()
        {
            // The score posted is the level index rather than a points total. The cached local
            // user is updated too, so UI that reads it sees the new value without reloading
            // scores.
            SubmitHighscore(PlayerData.Instance.LevelIndex);
            CachedLocalUser.Score = PlayerData.Instance.LevelIndex;
        }

        private void OnDestroy()
        {
            // Undoes the registration made in Initialize.
            ServiceLocator.Instance.Remove<IFacebookService>();
        }


        public override void Login()
        {
            Services.AnalyticsService.SendUiInteractionEvent("facebook");
            // SendOnLoginEvent removes itself on its first run, so one successful login after this
            // call sends one social-connect event.
            OnLoginSuccessEvent += SendOnLoginEvent;
            base.Login();
        }

        protected override void DispatchOnLogoutEvent()
        {
            base.DispatchOnLogoutEvent();
            IList<Framework.UserInterface.Window> openWindows = Services.WindowService.OpenWindows;

            for (int i = 0; i < openWindows.Count; i++)
            {
                Framework.UserInterface.Window window = openWindows[i];

                logoutListenerCache.Clear();
                window.GetComponentsInChildren(true, logoutListenerCache);

                for (int j = 0; j < logoutListenerCache.Count; j++)
                {
                    IOnFacebookLogout loginListener = logoutListenerCache[j];
                    loginListener.OnFacebookLogout();
                }
            }

            logoutListenerCache.Clear();
        }

        private void SendOnLoginEvent()
        {
            // Unsubscribing first makes this handler run at most once per subscription.
            OnLoginSuccessEvent -= SendOnLoginEvent;
            SocialConnectEvent.Send();
        }
    }
}
