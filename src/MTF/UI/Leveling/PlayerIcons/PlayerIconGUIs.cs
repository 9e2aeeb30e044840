/*
 * Keeps the player icons keyed by Facebook user and, when dynamicSpace is on, tightens the
 * horizontal layout spacing as icons are added. Each icon is deactivated right after it is added,
 * so it stays hidden until something activates it.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Services;
using Pelsara.Framework.Social.Facebook;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Activities;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Leveling.PlayerIcons
{
    public class PlayerIconGUIs : ItemDictionaryGUI<FacebookUser, PlayerIconGUI>
    {
        [SerializeField] private HorizontalLayoutGroup layoutGroup;
        [SerializeField] private bool dynamicSpace = true;
        [SerializeField, HideIf("dynamicSpace", false)] private float spacingBase = 10;

        private PlayerIconGUI currentIconGUI;
        private FacebookUser lastFacebookUser;
        
        public override PlayerIconGUI AddItem(FacebookUser itemId, bool activated = true)
        {
            // Add the item.
            var level = base.AddItem(itemId, activated);
            
            // Spacing grows more negative exponentially with the count: with spacingBase 10, one
            // icon gives -20, two -40 and three -80, so icons overlap more as the group grows.
            if (dynamicSpace)
            {
                // Update the spacing.
                layoutGroup.spacing = -Mathf.Pow(2.0f, Items.Count) * spacingBase;
            }
            
            // Activate it afterwards to prevent initial offset type.
            level.gameObject.SetActive(false);

            // Return the level.
            return level;
        }
    }
}
