using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Player;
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
    }
}
