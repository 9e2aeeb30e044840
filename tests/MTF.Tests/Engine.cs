using System;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests that drive it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MTF.Tests
{
    /// <summary>The game's plain singletons, which live as long as the process, as the test classes register them.</summary>
    internal static class TestServices
    {
        /// <summary>The pet's career data: the career service that analytics reads.</summary>
        internal static ICareerPathService Careers => (ICareerPathService)typeof(ActiveTamagotchi)
            .GetField("careerPathData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ActiveTamagotchi.Instance);

        /// <summary>The pet, the player and the pet's career as services, unless another test left them registered.</summary>
        internal static void RegisterPlayer()
        {
            if (!ServiceLocator.Instance.HasService<ActiveTamagotchi>())
            {
                ServiceUtility.RegisterServices(ActiveTamagotchi.Instance);
                ServiceUtility.RegisterServices(PlayerData.Instance);
            }
            if (!ServiceLocator.Instance.HasService<ICareerPathService>())
            {
                ServiceLocator.Instance.RegisterInstance(Careers);
            }
        }

        /// <summary>The developer panel's action: the pet's time to grow up has come.</summary>
        internal static void CompleteEvolveTimer(EvolutionData evolution)
        {
            typeof(EvolutionData).GetMethod("CompleteEvolveTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(evolution, null);
        }

        /// <summary>
        /// A returning player's start: a new save with every tutorial done, changed by setUp, then the game started
        /// again.
        /// </summary>
        internal static void BootReturningPlayer(Action setUp = null)
        {
            PlayerPrefs.DeleteAll();
            ActivitiesTests.Boot();
            foreach (TutorialID tutorial in TutorialID.Values)
                tutorial.SetComplete();
            setUp?.Invoke();
            ActivitiesTests.Boot();
        }
    }
}
