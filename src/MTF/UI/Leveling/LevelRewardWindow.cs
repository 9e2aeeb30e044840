/*
 * Opens a window listing what unlocks at a given level, titled with the one-based level number,
 * and closes it on request; rewards and title are set before the window opens.
 */
using Pelsara.Localizations;
using Pelsara.MTF.UI.Generic;
using Pelsara.Framework.UserInterface;
using UnityEngine;

namespace Pelsara.MTF.UI.Leveling
{
    [RequireComponent(typeof(Window))]
    public class LevelRewardWindow : SingletonWindow<LevelRewardWindow>
    {
        [SerializeField] private LevelRewardGUIs levelRewardGUIs;
        [SerializeField] private StyledText titleText;

        public void Show(int levelIndex)
        {
            levelRewardGUIs.Initialize(levelIndex);

            // Index 2 is titled as level 3.
            titleText.Text = LocalizationKeys.LevelUpUnlockAtLevel.FormatLocalized(levelIndex + 1);

            Window.Open();
        }

        public void Hide()
        {
            Window.Close();
        }
    }
}
