/*
 * Arcade hub window, kept as a singleton. Each time it is shown, it refreshes the daily challenge
 * and reward displays from DailyChallengeService and deactivates the Playing activity through
 * InSequence. It then shows the no-energy text when Playing cannot be performed, and unloads the
 * current environment if that environment is a minigame. OpenGameWindow opens a minigame window by
 * its ID through the window service.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using static Pelsara.MTF.GameStateMachines.GameState;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using Pelsara.MTF.UI.DailyChallenges;
using Pelsara.Framework.Enums;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Activities;

namespace Pelsara.MTF.UI.Arcade
{
    public class ArcadeWindow : SingletonWindow<ArcadeWindow>, IOnWindowShow
    {
        [SerializeField]
        private DailyChallengeGUI dailyChallengeGUI;

        [SerializeField]
        private DailyRewardGUIs dailyRewardGUIs;

        [SerializeField]
        private StyledText noEnergyText;

        private WindowState prevMainButtonState;

        public void OpenGameWindow(WindowID minigameWindowID)
        {
            Services.WindowService.Open(minigameWindowID, false);
        }

        void IOnWindowShow.OnWindowShow()
        {
            dailyChallengeGUI.Initialize(Services.DailyChallengeService.CurrentObjective);

            dailyRewardGUIs.Populate(Services.DailyChallengeService.DailyRewards, true);

            InSequence.Deactivate(ActivityID.Playing);

            // cannotPlay is true when playing is NOT possible; that value is what
            // turns on the no-energy text.
            bool cannotPlay = !ActivityID.Playing.CheckIfCanPerform();

            noEnergyText.gameObject.SetActive(cannotPlay);

            EnvironmentScene currentEnvironmentScene = Services.EnvironmentService.CurrentEnvironmentScene;

            // With no environment loaded there is nothing to unload; environments that are not
            // minigames stay loaded.
            if (currentEnvironmentScene != null && currentEnvironmentScene.IsMinigame)
            {
                Services.EnvironmentService.UnloadEnvironment();
            }
        }
    }
}
