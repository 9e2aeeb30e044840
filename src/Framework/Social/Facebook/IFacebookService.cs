using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Framework.Social.Facebook
{
  /// <summary>
  /// Contract for a Facebook service: login, friends, scores and highscore submission, each
  /// reporting through events.
  /// </summary>
  public interface IFacebookService
  {
    /// <summary>
    /// Most operations raise a success event and a fail event; the fail events share ErrorDelegate.
    /// </summary>
    event FacebookService.VoidDelegate OnLoginSuccessEvent;
    event FacebookService.ErrorDelegate OnLoginFailEvent;
    event FacebookService.VoidDelegate OnLogoutEvent;
    /// <summary>
    /// The publish-permission login has its own success and fail event pair.
    /// </summary>
    event FacebookService.VoidDelegate OnLoginWithPublishPermissionsSuccessEvent;
    event FacebookService.ErrorDelegate OnLoginWithPublishPermissionsFailEvent;
    /// <summary>
    /// Local user, friends and scores each have a loaded event and a load-fail event.
    /// </summary>
    event FacebookService.FacebookUserDelegate OnLocalUserLoadedSuccessEvent;
    event FacebookService.ErrorDelegate OnLocalUserLoadFailEvent;
    event FacebookService.FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
    event FacebookService.ErrorDelegate OnFriendsLoadFailEvent;
    event FacebookService.FacebookUsersDelegate OnScoresLoadedSuccessEvent;
    event FacebookService.ErrorDelegate OnScoresLoadFailEvent;
    event FacebookService.VoidDelegate OnScoreSubmitSuccessEvent;
    event FacebookService.ErrorDelegate OnScoreSubmitFailEvent;

    /// <summary>
    /// Cached values hold the most recent loaded data, read through these getters.
    /// </summary>
    FacebookUser CachedLocalUser { get; }
    List<FacebookUser> CachedFriends { get; }
    List<FacebookUser> CachedLeaderboard { get; }

    void Login();
    void LoginWithPublishPermissions();
    void LoadFriends();
    /// <summary>
    /// Clears the stored score data.
    /// </summary>
    void ClearScoreData();
    void SubmitHighscore(long score);

    void Logout();
    bool IsLoggedIn();
    bool HasPublishPermissions();
    void LoadMyInfo();
    void LoadScores();
  }
}
