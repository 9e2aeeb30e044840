using System;
using UnityEngine;

namespace Pelsara.Framework.GameActivities
{
    /// <summary>
    /// Stand-in for the platform's game-services sign-in: the player stays signed out, so a login
    /// fails, scores and achievements are not sent and their callbacks answer false.
    /// </summary>
    public class SignedOutGameActivitiesProvider : IGameActivitiesProvider
    {
        private readonly GameActivitiesConfig config;

        public SignedOutGameActivitiesProvider(GameActivitiesConfig config)
        {
            this.config = config;
        }

        public string LeaderboardID => config.LeaderboardID;

        public bool IsLoggedIn => false;

        public event Action<bool> OnLoginEvent;

        public void Login(Action<bool> callback = null)
        {
            Debug.Log("Game services: not signed in on " + config.RuntimePlatform);
            OnLoginEvent?.Invoke(false);
            callback?.Invoke(false);
        }

        public void ShowLeaderboard()
        {
        }

        public void ShowAchievements()
        {
        }

        public void SubmitScore(long score)
        {
        }

        public void SubmitScore(long score, Action<bool> callback)
        {
            callback(false);
        }

        public void ReportAchievementProgress(string achievementID, double progress)
        {
        }

        public void ReportAchievementProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(false);
        }
    }
}
