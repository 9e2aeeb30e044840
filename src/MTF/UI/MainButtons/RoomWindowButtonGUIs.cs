/*
 * Builds one room button per room window ID when its window initializes and keeps the Tamatown
 * button as the last child. While the window is shown, a routine asks every button to refresh its
 * stat fill once a second, and hiding the window stops it. Once the window service is ready, focus
 * changes hide the room buttons and left-align the row whenever the Tamatown overlay is open.
 * Buttons can also be found by room or stat type, for callers that reveal them or point at them.
 */
using System.Collections;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.MainButtons
{
    [DependsOn(typeof(IWindowService))]
    public class RoomWindowButtonGUIs : ItemDictionaryGUI<RoomWindowID, RoomWindowButtonGUI>, IOnWindowShown, IOnWindowHidden
    {
        [SerializeField]
        private RectTransform tamatownButton;
        
        [SerializeField]
        private HorizontalLayoutGroup horizontalLayoutGroup;
        
        private Routine updateRoutine;
        
        private void Awake()
        {
            this.WaitForDependencies(OnDependenciesReady);
        }

        private void OnDestroy()
        {
            var windowServiceReference = Services.References.WindowService;
            
            if (windowServiceReference.Exists)
            {
                windowServiceReference.Reference.OnFocusWindowChangedEvent -= OnFocusWindowChanged;
            }
        }

        private void OnDependenciesReady()
        {
            Services.WindowService.OnFocusWindowChangedEvent += OnFocusWindowChanged;
        }

        private void OnFocusWindowChanged(Window from, Window to)
        {
            // The whole set of open windows is checked, so the buttons stay hidden while the
            // overlay is open behind another focused window.
            if (Services.WindowService.OpenWindows.Contains(NavigationWindowID.TamatownOverlay.Window))
            {
                Toggle(false);
                horizontalLayoutGroup.childAlignment = TextAnchor.MiddleLeft;
            }
            else
            {
                Toggle(true);
                horizontalLayoutGroup.childAlignment = TextAnchor.MiddleCenter;
            }
        }

        private void Toggle(bool isOn)
        {
            foreach (var ri in Items.Values)
            {
                ri.gameObject.SetActive(isOn);
            }
        }
        
        public override void OnWindowInitialized(Window window)
        {
            base.OnWindowInitialized(window);
            Populate(RoomWindowID.Values);
        }

        private IEnumerator UpdateValuesEnumerator()
        {
            yield return new WaitForSeconds(0.5f);

            WaitForSeconds waitFor1Second = new WaitForSeconds(1);
            
            // The loop ends by itself once the object is inactive; showing the window again starts
            // a new routine.
            while (gameObject.activeInHierarchy)
            {
                foreach (var item in Items)
                {
                    item.Value.UpdateValue();
                }
                
                yield return waitFor1Second;
            }
        }
        
        void IOnWindowShown.OnWindowShown()
        {
            // Stopping first keeps a single polling routine when the window is shown twice without
            // being hidden.
            StopUpdateRoutine();
            updateRoutine = Routine.Start(UpdateValuesEnumerator());
        }

        void IOnWindowHidden.OnWindowHidden()
        {
            StopUpdateRoutine();
        }

        private void StopUpdateRoutine()
        {
            if (updateRoutine != null)
            {
                updateRoutine.Stop();
                updateRoutine = null;
            }
        }

        public override void Populate(System.Collections.Generic.IList<RoomWindowID> collection, bool activated = true)
        {
            base.Populate(collection, activated);
            tamatownButton.SetAsLastSibling();
        }

        public void ShowButton(RoomWindowID roomWindowID)
        { 
            // ForceShow reveals the button regardless of its tutorial gate before it is animated
            // in.
            Items[roomWindowID].ForceShow();
            AnimateIn(Items[roomWindowID], 0);
        }

        public void ShowButton(StatType statType)
        {
            ShowButton(RoomWindowIDs.FindByStatType(statType));
        }

        public Transform GetButtonTransform(StatType statType)
        {
            RoomWindowID roomWindowId = RoomWindowIDs.FindByStatType(statType);

            if (roomWindowId == null)
            {
                return null;
            }

            RoomWindowButtonGUI roomWindowButtonGUI;
            // If no button was populated for this room, the out value is left null and the method
            // returns null.
            Items.TryGetValue(roomWindowId, out roomWindowButtonGUI);
            
            if (roomWindowButtonGUI == null)
            {
                return null;
            }

            return roomWindowButtonGUI.transform;
        }
    }
}
