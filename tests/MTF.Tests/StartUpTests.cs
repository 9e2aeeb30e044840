using System;
using System.Linq;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using UnityEngine;
using Xunit;

namespace MTF.Tests
{
    /// <summary>The start as the host does it: the boot scene from host/Boot.cs, frames until the first window.</summary>
    [Collection("Engine")]
    public class StartUpTests : IDisposable
    {
        public StartUpTests()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
        }

        /// <summary>Leaves no saved progress or game state behind (closing the windows may still save some).</summary>
        public void Dispose()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            ClearRunState();
        }

        /// <summary>What a new process starts without: the game states of the last run, its once-per-run start-up events and routing.</summary>
        private static void ClearRunState()
        {
            GameState.Initialization.Deactivate();
            GameState.LoadingEnvironment.Deactivate();
            GameState.LoadingWindow.Deactivate();
            GameState.InSequence.Deactivate();
            GameState.Tutorial.Deactivate();
            typeof(InterruptingWindowScheduler).GetField("isStarted", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Events.Core.OnInitializationFinished = new Events.SingleDispatchEvent();
            Events.Core.OnSplashScreenClosing = new Events.SingleDispatchEvent();
            Events.Core.OnSplashScreenFinished = new Events.SingleDispatchEvent();
        }

        /// <summary>Boots the game and runs frames (at most a minute) until a window has the focus and the splash screen has gone.</summary>
        private static Window BootToFirstWindow()
        {
            EngineLoop.Reset();
            // Plain singletons outlive the scene in one process (in a new run they would register again).
            if (ActiveTamagotchi.Instance != null && !ServiceLocator.Instance.HasService<ActiveTamagotchi>())
            {
                ServiceUtility.RegisterServices(ActiveTamagotchi.Instance);
                ServiceUtility.RegisterServices(PlayerData.Instance);
            }
            ClearRunState();
            Assert.Empty(Host.Boot.Load());
            for (int frame = 0; frame < 30 * 60; frame++)
            {
                EngineLoop.Step(1f / 30f);
                if (Services.References.WindowService.IsReady && Services.WindowService.FocussedWindow != null && !GameState.Initialization.IsInState)
                {
                    return Services.WindowService.FocussedWindow;
                }
            }
            return null;
        }

        [Fact]
        public void NewPlayerReachesFirstTutorialWindow()
        {
            Window window = BootToFirstWindow();

            Assert.NotNull(window);
            Assert.Equal(TutorialID.Values.First(tutorial => tutorial.AutoStart).WindowID, window.ID);
            Assert.Equal(WindowID.TermsOfService, window.ID);
        }

        [Fact]
        public void ReturningPlayerReachesMainRoomByDay()
        {
            BootToFirstWindow();
            TamagotchiID pet = ActiveTamagotchi.Instance.TamagotchiID;
            // The progress of a player who finished the onboarding, with a grown pet, by day.
            foreach (TutorialID tutorial in TutorialID.Values)
            {
                tutorial.SetComplete();
            }
            ActiveTamagotchi.Instance.SetNewTamagotchi(TamagotchiID.InitialTamagotchi);
            PlayerData.Instance.SetIsDay(true);
            PlayerData.Instance.Save();

            Window window = BootToFirstWindow();

            ActiveTamagotchi.Instance.SetNewTamagotchi(pet);
            Assert.NotNull(window);
            Assert.Equal(WindowID.RoomWindowIDs.MainRoom, window.ID);
        }
    }
}
