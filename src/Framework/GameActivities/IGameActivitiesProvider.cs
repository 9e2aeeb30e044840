/*
 * Contract for a platform game-activities backend with login, a leaderboard, score submission and
 * achievement progress.
 */
using System;

namespace Pelsara.Framework.GameActivities
{
    public interface IGameActivitiesProvider
    {
        string LeaderboardID { get; }
        bool IsLoggedIn { get; }

        /// <summary>
        /// Raised with the login outcome, separately from any per-call callback.
        /// </summary>
        event Action<bool> OnLoginEvent;

        /// <summary>
        /// The callback is optional and defaults to null.
        /// </summary>
        void Login(Action<bool> callback = null);
        void ShowLeaderboard();
        void ShowAchievements();
        void SubmitScore(long score);
        void SubmitScore(long score, Action<bool> callback);
        void ReportAchievementProgress(string achievementID, double progress);
        void ReportAchievementProgress(string achievementID, double progress, Action<bool> callback);
    }
}
