/*
 * Drives the level map window. On show it requests Facebook scores, moves the camera to the level
 * map location and draws friend icons from cached data; it redraws and animates them when the
 * scores-loaded callback fires. UpdateFriendsStatus groups friends by score, used as a zero-based
 * level index, and caps each group at maxIconsPerNode. It then puts the local user on its own
 * level, populates one icon per user and tells each icon which node to follow at what vertical
 * offset. LateUpdate projects every icon onto its node each frame.
 */
using System.Collections.Generic;
using Pelsara.Framework.Services;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera.Interaction;
using static Pelsara.MTF.Gameplay.Locations.LocationID;
using Pelsara.MTF.Social.Facebook;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Leveling.PlayerIcons;
using Pelsara.MTF.UI.Windows;
using UnityEngine;

namespace Pelsara.MTF.UI.Leveling.LevelMap
{
    [RequireComponent(typeof(Window))]
    public class LevelMapWindow : MonoBehaviour, IOnWindowShow, IOnFacebookScoresLoaded, IOnWindowInitialized
    {
        [SerializeField] private DragCameraController dragCameraController;
        [SerializeField] private PlayerIconGUIs playerIconGUIs;
        [SerializeField] private GenericButtonSubprefab settingsButton;
        /// <summary>
        /// Scale for the vertical offset between icons that share a node; see the spread
        /// calculation below.
        /// </summary>
        [SerializeField] private float playerIconSpreadFactor = 50.0f;
        [SerializeField] private int maxIconsPerNode = 3;

        void IOnWindowShow.OnWindowShow()
        {
            // Icons are drawn right away from the cached lists, and OnFacebookScoresLoaded redraws
            // them when its callback fires.
            Services.FacebookService.LoadScores();
            Services.CameraController.SetCameraLocation(CameraIDs.LevelMap);
        
            dragCameraController.SetAndUpdateCameraInteractionReceiver(CameraIDs.LevelMap.CameraPositionGroup);
        
            UpdateFriendsStatus();
        }

        void IOnFacebookScoresLoaded.OnFacebookScoresLoaded()
        {
            UpdateFriendsStatus();
            playerIconGUIs.AnimateIn();
        }
    
        private void UpdateFriendsStatus()
        {
            var facebookService = Services.FacebookService;
        
            // Cleared before the login check, so a logged-out map shows no icons.
            playerIconGUIs.Clear();

            if (!facebookService.IsLoggedIn())
            {
                return;
            }
        
            var playerIconUsers = new List<FacebookUser>();
            // One slot per level in the level sheet, indexed by score; slots stay null for levels
            // nobody is on, and later loops use that to skip them.
            var levelFriendList = new List<FacebookUser>[Sheets.PlayerLevelSheet.Instance.Count];

            for (int i = 0; i < facebookService.CachedFriends.Count; i++)
            {
                var friendUser = facebookService.CachedFriends[i];
                
                var userScore = (int) friendUser.Score;
                
                // Friends with score 0 are never placed on the map.
                if (userScore == 0)
                {
                    continue;
                }

                if (levelFriendList[userScore] == null)
                {
                    levelFriendList[userScore] = new List<FacebookUser>();
                }
                    
                levelFriendList[userScore].Add(friendUser);
            }

            for (int i = 0; i < levelFriendList.Length; i++)
            {
                // The local user's level gets a list even when no friend is there, so the local
                // icon is still added.
                if (facebookService.CachedLocalUser.Score == i && levelFriendList[i] == null)
                {
                    levelFriendList[i] = new List<FacebookUser>();
                }
                
                var friendList = levelFriendList[i];

                if (friendList == null)
                {
                    continue;
                }

                // Shuffle, then trim: with 5 friends on a level and maxIconsPerNode 3, two are
                // removed.
                if (friendList.Count > maxIconsPerNode)
                {
                    friendList.Shuffle();
                    friendList.RemoveRange(maxIconsPerNode, friendList.Count - maxIconsPerNode);
                }

                if (facebookService.CachedLocalUser.Score == i)
                {
                    // The local user always appears on its level: a full group has its last slot
                    // overwritten (3 friends become 2 friends plus the local user); otherwise the
                    // local user is appended.
                    if (friendList.Count == maxIconsPerNode)
                    {
                        friendList[maxIconsPerNode - 1] = facebookService.CachedLocalUser;
                    }
                    else
                    {
                        friendList.Add(facebookService.CachedLocalUser);
                    }
                }
                
                // Lists are concatenated level by level, so users reach Populate in ascending
                // level order.
                playerIconUsers.AddRange(friendList);
            }
            
            playerIconGUIs.Populate(playerIconUsers);

            for (int i = 0; i < Sheets.PlayerLevelSheet.Instance.Count; i++)
            {
                var friendList = levelFriendList[i];

                if (friendList == null)
                {
                    continue;
                }
                
                // Levels without a built node are skipped; their icons exist but get no target, so
                // LateUpdate leaves them in place.
                var levelNode = LevelNodesController.Instance.GetLevelNode(i);

                if (levelNode == null)
                {
                    continue;
                }
            
                for (int j = 0; j < friendList.Count; j++)
                {
                    float offsetSpread;

                    if (friendList.Count == 1)
                    {
                        offsetSpread = 0.0f;
                    }
                    else
                    {
                        // For n icons, icon j gets (1 - j/n) times the spread factor: with 3 icons
                        // and factor 50 the offsets are 50, about 33.3 and about 16.7, so the
                        // first sits highest. A lone icon is centred on the node.
                        offsetSpread = 1.0f + j / (float) friendList.Count * -1.0f;
                    }

                    offsetSpread *= playerIconSpreadFactor;
                
                    // Items is keyed by user, so this fetches the icon that Populate created for
                    // that user.
                    playerIconGUIs.Items[friendList[j]].FollowWorldTransform(levelNode.transform, new Vector2(0, offsetSpread));
                }
            }
        }

        private void LateUpdate()
        {
            foreach (var iconGUI in playerIconGUIs.Items.Values)
            {
                // Runs every frame after Update so icons track their nodes as the camera moves.
                // The window's own RectTransform is the space the screen point is mapped into.
                iconGUI.SetPositionOnWorldTransform((RectTransform) transform);
            }
        }

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            settingsButton.OnClickEvent += OnSettingsClicked;
        }

        private void OnDestroy()
        {
            settingsButton.OnClickEvent -= OnSettingsClicked;
        }

        private void OnSettingsClicked()
        {
            WindowID.Settings.Window.Open();
        }
    }
}
