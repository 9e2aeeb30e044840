/*
 * Turns a navigation entry into an icon button in the locations menu: Initialize stores the entry
 * and sets its icon, and a click hides the menu and opens that entry through NavigationGUI.
 */
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using UnityEngine;

namespace Pelsara.MTF.UI.Locations
{
    public class LocationButtonGUI : MonoBehaviour, IItemGUI<NavigationWindowID>
    {
        [SerializeField] private IconGenericButtonSubPrefab buttonSubPrefab;
        [SerializeField] private LocationsMenuGUI locationsMenuGUI;

        private NavigationWindowID item;

        public void Initialize(NavigationWindowID targetItem)
        {
            item = targetItem;
            
            buttonSubPrefab.Instance.SetIconSprite(targetItem.Icon);
        }

        private void Awake()
        {
            // Subscribed in Awake and removed in OnDestroy, so the handler is attached for the
            // object's whole lifetime.
            buttonSubPrefab.OnClickEvent += OnClicked;
        }

        private void OnDestroy()
        {
            buttonSubPrefab.OnClickEvent -= OnClicked;
        }

        private void OnClicked()
        {
            // The menu is hidden before navigation starts.
            locationsMenuGUI.Hide(true);

            NavigationGUI.Open(item);
        }
    }
}
