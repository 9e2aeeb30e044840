/*
 * Registers this activities service with the service locator when it wakes and starts a login, and
 * gives the tweak panel the login state plus actions for re-login, achievements and the
 * leaderboard.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.GameActivities;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Analytics;

namespace Pelsara.MTF.GameActivities
{
	[TweakableClass("General")]
	[ServiceInterface]
	public class TamagotchiGameActivitiesService : GameActivitiesService
	{
		[TweakableField(TweakFlag.ReadOnly)]
		public bool IsLoggedIn => Provider.IsLoggedIn;

		protected override void Awake()
		{
			base.Awake();
			ServiceLocator.Instance.RegisterInstance(this);
			Provider.Login(null);
		}

		[TweakAction]
		private void Login()
		{
			// Same login call as on wake, so a login can be retried from the tweak panel.
			Provider.Login(null);
		}
		[TweakAction]
		private void ShowAchievements()
		{
			Provider.ShowAchievements();
		}
		[TweakAction]
		private void ShowLeaderboard()
		{
			Provider.ShowLeaderboard();
		}
	}
}
