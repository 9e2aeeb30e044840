/*
 * Fills and opens a popup describing one map level: its one-based title, coin reward, reward
 * items, a lock icon when the level is past the player's current one, and up to maxFriendDisplay
 * leaderboard friends whose score equals that level. Show sets every field, then calls
 * UpdateFriendsStatus, then opens the window. UpdateFriendsStatus sizes the popup from the icon
 * count, so it must run after the icon list is filled. The query list is static and reused, so its
 * contents are only meaningful during one UpdateFriendsStatus call.
 */
using System.Collections.Generic;
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Leveling;
using Pelsara.Framework.Services;
using Pelsara.Framework.Social.Facebook;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Leveling.LevelMap;
using Pelsara.MTF.UI.Leveling.PlayerIcons;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Activities
{
    public class LevelNodePopupWindow : SingletonWindow<LevelNodePopupWindow>
    {
        /// <summary>
        /// Scratch list that is cleared and refilled on each logged-in update; being static, it is
        /// shared by every instance.
        /// </summary>
        private static readonly List<FacebookUser> facebookUserQueryResults = new List<FacebookUser>();

        [SerializeField] private LevelRewardGUIs levelRewardGUIs;
        [SerializeField] private PlayerIconGUIs playerIconGUIs;
        [SerializeField] private StyledText titleText;
        [SerializeField] private StyledText coinsRewardText;
        [SerializeField] private Image lockImage;
        [SerializeField] private RectTransform popup;
        [SerializeField] private int maxFriendDisplay = 4;
        [SerializeField] private int heightWithFriendDisplay = 1175;
        [SerializeField] private int heightWithoutFriendDisplay = 870;

        private void UpdateFriendsStatus(int levelIndex)
        {
            // Icons are cleared even when logged out, so a logged-out popup shows no friends and
            // gets the shorter height.
            playerIconGUIs.Clear();
            
            var facebookService = Services.FacebookService;

            if (facebookService.IsLoggedIn())
            {
                facebookUserQueryResults.Clear();
                
                for (int i = 0; i < facebookService.CachedLeaderboard.Count; i++)
                {
                    var user = facebookService.CachedLeaderboard[i];

                    // A leaderboard Score is compared with the zero-based level index, so a score
                    // of 3 matches the popup titled as level 4.
                    if (user.Score == levelIndex)
                    {
                        facebookUserQueryResults.Add(user);
                    }
                }

                if (facebookUserQueryResults.Count > 0)
                {
                    // After Shuffle, entries from index maxFriendDisplay onward are removed: 6
                    // matches with a limit of 4 drop 2 and keep 4.
                    if (facebookUserQueryResults.Count > maxFriendDisplay)
                    {
                        facebookUserQueryResults.Shuffle();
                        facebookUserQueryResults.RemoveRange(maxFriendDisplay, facebookUserQueryResults.Count - maxFriendDisplay);
                    }
                    
                    playerIconGUIs.Populate(facebookUserQueryResults);
                }
            }

            // The height follows the resulting icon count (1175 with friends, 870 without, by
            // default); the width is left unchanged.
            popup.sizeDelta = new Vector2(popup.sizeDelta.x, (playerIconGUIs.Count > 0) ? heightWithFriendDisplay : heightWithoutFriendDisplay);
        }
            
        public void Show(int levelIndex)
        {
            // Level index 0 never opens a popup.
            if (levelIndex == 0)
            {
                return;
            }

            // If the popup is already active, the call returns without changing its content, so a
            // second click does not switch it to another level.
            if (gameObject.activeInHierarchy)
            {
                return;
            }

            var levelNodeState = LevelNodeStateUtility.GetLevelNodeStateForLevel(levelIndex);
            
            levelRewardGUIs.Initialize(levelIndex);
            
            // The displayed number is one-based: index 4 is titled as level 5.
            titleText.Text = LocalizationKeys.LevelInformationLevel.FormatLocalized(levelIndex + 1);

            var coinReward = PlayerLevelSheet.GetCoinReward(levelIndex);
            
            coinsRewardText.Text = LocalizationKeys.LevelInformationCoinsReward.FormatLocalized(coinReward);
            
            lockImage.gameObject.SetActive(levelNodeState == LevelNodeState.Locked);
            
            UpdateFriendsStatus(levelIndex);
            
            Window.Open();
        }
    }
}
