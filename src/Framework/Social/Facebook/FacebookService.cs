using System.Collections.Generic;
using Pelsara.Framework.Services;
using UnityEngine;

namespace Pelsara.Framework.Social.Facebook
{
  /// <summary>
  /// The Facebook service: sign-in, the local user, friends and their scores. The Facebook SDK is
  /// not part of this build, so this is its signed-out stand-in: every sign-in and every request
  /// fails with NOT_AVAILABLE through the matching fail event, and the cached data stays that of a
  /// signed-out player (a local user with no score and no friends).
  /// </summary>
  public abstract class FacebookService : MonoBehaviour, IFacebookService
  {
    public delegate void VoidDelegate();
    public delegate void ErrorDelegate(string error);
    public delegate void FacebookUserDelegate(FacebookUser user);
    public delegate void FacebookUsersDelegate(List<FacebookUser> users);

    private const string NOT_AVAILABLE = "Facebook is not available";

    public event VoidDelegate OnLoginSuccessEvent;
    public event ErrorDelegate OnLoginFailEvent;
    public event VoidDelegate OnLogoutEvent;
    public event VoidDelegate OnLoginWithPublishPermissionsSuccessEvent;
    public event ErrorDelegate OnLoginWithPublishPermissionsFailEvent;
    public event FacebookUserDelegate OnLocalUserLoadedSuccessEvent;
    public event ErrorDelegate OnLocalUserLoadFailEvent;
    public event FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
    public event ErrorDelegate OnFriendsLoadFailEvent;
    public event FacebookUsersDelegate OnScoresLoadedSuccessEvent;
    public event ErrorDelegate OnScoresLoadFailEvent;
    public event VoidDelegate OnScoreSubmitSuccessEvent;
    public event ErrorDelegate OnScoreSubmitFailEvent;

    private readonly FacebookUser cachedLocalUser = new FacebookUser();
    private readonly List<FacebookUser> cachedFriends = new List<FacebookUser>();
    private readonly List<FacebookUser> cachedLeaderboard = new List<FacebookUser>();

    /// <summary>
    /// Never null: the game writes the local score into it on every level-up.
    /// </summary>
    public FacebookUser CachedLocalUser => cachedLocalUser;
    public List<FacebookUser> CachedFriends => cachedFriends;
    public List<FacebookUser> CachedLeaderboard => cachedLeaderboard;

    protected virtual void Awake()
    {
      ServiceUtility.RegisterServices(this);
    }

    public virtual void Login()
    {
      OnLoginFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void LoginWithPublishPermissions()
    {
      OnLoginWithPublishPermissionsFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void Logout()
    {
      DispatchOnLogoutEvent();
    }

    public bool IsLoggedIn()
    {
      return false;
    }

    public bool HasPublishPermissions()
    {
      return false;
    }

    public void LoadMyInfo()
    {
      OnLocalUserLoadFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void LoadFriends()
    {
      OnFriendsLoadFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void LoadScores()
    {
      OnScoresLoadFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void SubmitHighscore(long score)
    {
      OnScoreSubmitFailEvent?.Invoke(NOT_AVAILABLE);
    }

    public void ClearScoreData()
    {
      cachedLocalUser.Score = 0;
      cachedFriends.Clear();
      cachedLeaderboard.Clear();
    }

    protected virtual void DispatchOnLoginWithPublishPermissionsSuccessEvent()
    {
      OnLoginWithPublishPermissionsSuccessEvent?.Invoke();
    }

    protected virtual void DispatchOnScoresLoadedSuccessEvent()
    {
      OnScoresLoadedSuccessEvent?.Invoke(cachedLeaderboard);
    }

    /// <summary>
    /// Signing out forgets the signed-in player's friends and scores.
    /// </summary>
    protected virtual void DispatchOnLogoutEvent()
    {
      ClearScoreData();
      OnLogoutEvent?.Invoke();
    }
  }
}
