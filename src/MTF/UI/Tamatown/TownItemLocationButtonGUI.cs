/*
 * Each instance is a pooled button for one town item location that both drives and mirrors the
 * shop window's current location. Initialize stores the location and shows its sprite. OnSpawn
 * subscribes to the window's location-changed event and to the button's click, and OnDespawn
 * removes both so a despawned instance stops reacting. A click asks the window to change location,
 * and the event the window then raises shows the selection marker on the matching button only.
 */
using DG.Tweening;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Routines;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.TownItemShop;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.UI.Tamatown
{
    public class TownItemLocationButtonGUI : MonoBehaviour, IItemGUI<TownItemLocationID>, IOnSpawn, IOnDespawn
    {
        [SerializeField]
        private IconGenericButtonSubPrefab genericButtonSubprefab;
        [SerializeField]
        private GameObject selectionGameObject;

        [SerializeField]
        private TownItemShopWindow townItemShopWindow = default(TownItemShopWindow);

        private TownItemLocationID townItemLocationID;
        private Routine selectionRoutine;

        void IItemGUI<TownItemLocationID>.Initialize(TownItemLocationID targetItem)
        {
            townItemLocationID = targetItem;
            genericButtonSubprefab.Icon = townItemLocationID.Sprite;
        }

        private void OnTownLocationIDChanged(TownItemLocationID currentTownItemLocationID)
        {
            // Non-matching buttons hide their marker. The early returns leave a marker that is
            // already in the right state untouched, so no tween restarts.
            if (this.townItemLocationID != currentTownItemLocationID)
            {
                if (selectionGameObject.activeSelf == false)
                {
                    return;
                }

                selectionGameObject.SetActive(false);
                return;
            }

            if (selectionGameObject.activeSelf == true)
            {
                return;
            }

            // Any running scale tween is stopped first so it cannot overwrite the pop-in. The
            // marker then grows from 0 to 1 over 0.5 s with an overshoot.
            DOTween.Kill(selectionGameObject.transform);

            selectionGameObject.transform.localScale = new Vector3(0f, 0f, 0f);
            selectionGameObject.SetActive(true);

            selectionGameObject.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        }

        void IOnSpawn.OnSpawn()
        {
            townItemShopWindow.OnTownLocationIDChangedEvent += OnTownLocationIDChanged;
            genericButtonSubprefab.OnClickEvent += OnClick;
        }

        void IOnDespawn.OnDespawn()
        {
            townItemShopWindow.OnTownLocationIDChangedEvent -= OnTownLocationIDChanged;
            genericButtonSubprefab.OnClickEvent -= OnClick;
        }

        private void OnClick()
        {
            townItemShopWindow.ChangeLocationTo(townItemLocationID);
        }
    }
}
