/*
 * Observes the level-up flow for analytics rather than steering it. PlayEnumerator raises the XP
 * progress of a player at level index 0, sends the start event, subscribes five handlers to the
 * level-up events and then ends at once. Each handler sends one analytics event. The two reward
 * handlers choose the event by whether the reward is a food item or a town item, and send nothing
 * for any other reward. OnWindowHide removes the same five handlers and marks the tutorial
 * complete, so the subscriptions last from play until the window hides.
 */
using System.Collections;
using static Pelsara.MTF.Events.Game;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Unlocking;

namespace Pelsara.MTF.UI.Onboarding
{

    public class LevelUpTutorial : TutorialBehaviour
    {
        protected override TutorialID TutorialID => TutorialID.LevelUp;

        protected override IEnumerator PlayEnumerator()
        {
            // Only a player on the first level index has the minimum XP progress set to 1f here.
            if (PlayerData.Instance.LevelIndex == 0)
            {
                PlayerData.Instance.SetMinLevelXPProgress(1f);
            }
            
            LevelUpLevelUpEvent.Send();
            Events.Game.LevelUp.OnTapToContinue += OnTapToContinue;
            Events.Game.LevelUp.OnCoinReward += OnCoinReward;
            Events.Game.LevelUp.OnCoinRewardTapToContinue += OnCoinRewardTapToContinue;
            Events.Game.LevelUp.OnReward += OnReward;
            Events.Game.LevelUp.OnRewardTapToContinue += OnRewardTapToContinue;
            // The enumerator finishes immediately; from here on the tutorial works only through
            // the subscribed handlers.
            yield break;
        }

        /// <summary>
        /// Sends the continue event that matches the reward's type; a reward that is neither
        /// FoodItem nor TownItem sends nothing.
        /// </summary>
        private void OnRewardTapToContinue(ILevelUnlockable reward)
        {
            if (reward is FoodItem)
            {
                LevelUpFoodContinueEvent.Send();
            }
            else if (reward is TownItem)
            {
                LevelUpItemContinueEvent.Send();
            }
        }

        private void OnReward(ILevelUnlockable reward)
        {
            if (reward is FoodItem)
            {
                LevelUpFoodRewardEvent.Send();
            }
            else if (reward is TownItem)
            {
                LevelUpItemRewardEvent.Send();
            }
        }

        private static void OnCoinRewardTapToContinue()
        {
            LevelUpCoinsContinueEvent.Send();
        }

        private static void OnCoinReward()
        {
            LevelUpCoinsRewardEvent.Send();
        }

        private static void OnTapToContinue()
        {
            LevelUpLevelContinueEvent.Send();
        }

        /// <summary>
        /// Removes the five handlers added in PlayEnumerator before marking the tutorial complete.
        /// </summary>
        protected override void OnWindowHide()
        {
            Events.Game.LevelUp.OnTapToContinue -= OnTapToContinue;
            Events.Game.LevelUp.OnCoinReward -= OnCoinReward;
            Events.Game.LevelUp.OnCoinRewardTapToContinue -= OnCoinRewardTapToContinue;
            Events.Game.LevelUp.OnReward -= OnReward;
            Events.Game.LevelUp.OnRewardTapToContinue -= OnRewardTapToContinue;
            TutorialID.SetComplete();
        }

        /// <summary>
        /// The only navigation allowed while this tutorial runs is to the main room.
        /// </summary>
        protected override bool CanPerformNavigation(WindowID windowID)
        {
            return windowID == WindowID.RoomWindowIDs.MainRoom;
        }
    }

}
