/*
 * Holds the reward images for one level and toggles an optional placeholder shown when the level
 * has no rewards. Initialize builds the images from the level's unlockables, and indices 0 and
 * below use a shared empty list. Once the window has loaded, all items are shown. If
 * lateActivation is set, the object is also switched off and back on one frame later.
 */
using Pelsara.MTF.UI.Generic;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Unlocking;
using UnityEngine;
using Pelsara.MTF.UI.WindowManager;

namespace Pelsara.MTF.UI.Leveling
{
    public class LevelRewardGUIs : ItemDictionaryGUI<ILevelUnlockable, LevelRewardGUI>, IOnWindowLoaded
    {
        private static readonly IList<ILevelUnlockable> level0Unlockables = new ILevelUnlockable[0];

        [SerializeField] private GameObject nothingItem;
        [SerializeField] private bool lateActivation;

        public void Initialize(int levelIndex)
        {
            IList<ILevelUnlockable> targetLevelUnlockables;

            if (levelIndex > 0)
            {
                targetLevelUnlockables = Unlockables.GetUnlockablesForLevel(levelIndex);
            }
            else
            {
                targetLevelUnlockables = level0Unlockables;
            }
            
            Populate(targetLevelUnlockables, false);

            if (nothingItem != null)
            {
                // Checked after Populate, so the count reflects the newly selected level.
                nothingItem.SetActive(Items.Count == 0);
            }
        }

        void IOnWindowLoaded.OnWindowLoaded()
        {
            ShowAll();
        
            if (lateActivation)
            {
                Framework.Routines.Routine.Start(LateActivateEnumerator());
            }
        }

        private System.Collections.IEnumerator LateActivateEnumerator()
        {
            // Toggling off and on across one yielded frame makes Unity run the disable and enable
            // callbacks again for this object and its children.
            gameObject.SetActive(false);

            yield return null;
        
            gameObject.SetActive(true);
        }
    }
}
