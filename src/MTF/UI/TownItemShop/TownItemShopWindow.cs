/*
 * Runs the town item shop for one location at a time. It frames that location's visual with the
 * camera, hides the active Tamagotchi and the memorable moments, and lets the player browse the
 * items that fit there. Two items are tracked: the one previewed on the visual and the one
 * actually placed. Buying or using makes the previewed item the placed one, and switching location
 * or hiding the window puts the placed item back on the visual. Every preview update raises
 * OnTownLocationIDChangedEvent, which the location buttons use for their selection marker. While
 * the BuyTownItem tutorial is active, browsing is blocked and only the Playground location can be
 * chosen.
 */
using DG.Tweening;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Extensions;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.UI.Generic;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.MTF.UI.TownItemShop
{
    public class TownItemShopWindow : MonoBehaviour, IOnWindowShow, IOnWindowInitialized, IOnWindowHide
    {
        [SerializeField]
        private StyledText townItemNameText;
        [SerializeField]
        private GenericButtonSubprefab previousButtonSubprefab = default(GenericButtonSubprefab);
        [SerializeField]
        private GenericButtonSubprefab nextButtonSubprefab = default(GenericButtonSubprefab);
        [SerializeField]
        private TownItemActionButton actionButton = default(TownItemActionButton);

        public event Action<TownItemLocationID> OnTownLocationIDChangedEvent;

        /// <summary>
        /// Visual of the location currently shown. It is set by Show and compared in
        /// ChangeLocationTo to ignore repeated requests.
        /// </summary>
        private TownItemVisual townItemVisual;
        private IList<TownItem> elligibleTownItems;
        /// <summary>
        /// Previewed item, which may differ from appliedTownItem until it is bought or used.
        /// </summary>
        private TownItem shownTownItem;
        private TownItem appliedTownItem;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            previousButtonSubprefab.OnClickEvent += OnClickPrevious;
            nextButtonSubprefab.OnClickEvent += OnClickNext;
        }

        private void OnDestroy()
        {
            previousButtonSubprefab.OnClickEvent -= OnClickPrevious;
            nextButtonSubprefab.OnClickEvent -= OnClickNext;
        }

        private void OnClickNext()
        {
            if (IsInTutorial == true)
            {
                return;
            }

            // Only the preview changes here; appliedTownItem stays as it is until Use or Buy.
            shownTownItem = elligibleTownItems.NextOrFirst(shownTownItem);
            this.UpdateVisual();
        }

        private void OnClickPrevious()
        {
            if (IsInTutorial == true)
            {
                return;
            }

            shownTownItem = elligibleTownItems.PreviousOrLast(shownTownItem);
            this.UpdateVisual();
        }

        private void RevertVisualToAppliedItem()
        {
            // Reference comparison: the visual is re-shown only when a different preview is still
            // on it.
            if (this.appliedTownItem != this.shownTownItem)
            {
                townItemVisual.Show(this.appliedTownItem);
            }
        }

        void IOnWindowShow.OnWindowShow()
        {
            // Needs at least one available location, since FindClosestTownItemLocationID returns
            // null when none is available.
            TownItemVisual itemVisual = FindClosestTownItemLocationID().TownItemVisual;
            Show(itemVisual, true);
        }

        private static TownItemLocationID FindClosestTownItemLocationID()
        {
            var cameraTransform = CameraController.Instance.CurrentCamera.transform;
            var cameraPosition = cameraTransform.position;
            var cameraForward = cameraTransform.forward;

            TownItemLocationID minTownItemLocationID = null;
            var minDistance = float.MaxValue;
            for (int i = 0; i < TownItemLocationID.Values.Count; i++)
            {
                var townItemLocationID = TownItemLocationID.Values[i];
                if (!townItemLocationID.IsLocationAvailable)
                {
                    continue;
                }

                var townItemVisualPosition = townItemLocationID.TownItemVisual.transform.position;

                var distance = CameraUtility.GetProjectedDistanceSqr(cameraPosition, cameraForward, townItemVisualPosition);
                // The value from CameraUtility is divided by the straight-line distance to the
                // camera, so for equal projected values a farther visual scores lower. The lowest
                // score wins, and unavailable locations are skipped.
                distance /= (townItemVisualPosition - cameraPosition).magnitude;
                if (distance < minDistance)
                {
                    minTownItemLocationID = townItemLocationID;
                    minDistance = distance;
                }
            }

            return minTownItemLocationID;
        }

        private void Show(TownItemVisual townItemVisual, bool interpolate = false)
        {
            this.townItemVisual = townItemVisual;
            // Opening the window interpolates the camera. Location changes made while the window
            // is open use the Room movement type.
            if (interpolate == true)
            {
                Services.CameraController.MoveToCameraPosition(townItemVisual.ShopCameraPosition, CameraMovementType.Interpolate);
            }
            else
            {
                Services.CameraController.MoveToCameraPosition(townItemVisual.ShopCameraPosition, CameraMovementType.Room);
            }

            var tamagotchi = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
            tamagotchi.gameObject.SetActive(false);

            Services.TamatownMemorableMomentService.HideAllMoments();

            elligibleTownItems = TownItems.FindTownItemsForLocation(townItemVisual.TownItemLocationID);
            // A missing list is only logged; the later steps that read it still run.
            if (elligibleTownItems == null)
            {
                UnityEngine.Debug.LogError("Cannot show town item shop window for locationID: {0}", townItemVisual.TownItemLocationID);
            }

            // Read from the visual before UpdateVisual changes it, so appliedTownItem also
            // captures the item actually placed here.
            shownTownItem = townItemVisual.TownItem;

            // An item excluded from the shop is never previewed. The first eligible item is shown
            // instead, while the placed item stays applied.
            if (shownTownItem.ExcludeFromShop == true)
            {
                shownTownItem = elligibleTownItems.First();
            }

            appliedTownItem = townItemVisual.TownItem;

            UpdateVisual();
        }

        public void ShowTownItem(TownItem townItem)
        {
            // ChangeLocationTo resets the preview to that location's placed item, so the requested
            // item is assigned afterwards.
            this.ChangeLocationTo(townItem.TownLocationID);
            this.shownTownItem = townItem;
            this.UpdateVisual();
        }

        private void UpdateVisual()
        {
            // Computed before townItemVisual.Show so the entry animation plays only when the
            // preview actually changes the visual.
            bool hadDifferentTownItem = this.shownTownItem != this.townItemVisual.TownItem;
            townItemVisual.Show(shownTownItem);
            if (hadDifferentTownItem == true)
            {
                townItemVisual.AnimateIn();
            }

            townItemNameText.Text = shownTownItem.DisplayName;
            // The running tween is completed first so repeated clicks do not stack. The name then
            // stretches vertically from 0 to 1 over 0.5 s after a 0.3 s delay.
            townItemNameText.transform.DOKill(true);

            townItemNameText.transform.localScale = new Vector3(1f, 0f, 1f);
            townItemNameText.transform.DOScaleY(1f, 0.5f).SetEase(Ease.OutElastic).SetDelay(0.3f);

            actionButton.Show(shownTownItem);

            actionButton.transform.DOKill(true);

            actionButton.transform.localScale = Vector3.zero;
            actionButton.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(0.3f);

            DispatchTownLocationIDChanged();
        }

        private void DispatchTownLocationIDChanged()
        {
            OnTownLocationIDChangedEvent.Dispatch(townItemVisual.TownItemLocationID);
        }

        /// <summary>
        /// Event handler for the action button. Called when the action button is clicked.
        /// </summary>
        public void OnClickBuy()
        {
            // Buy reports success. UpdateVisual then refreshes the action button to its owned
            // state before the item is applied.
            if (this.shownTownItem.Buy())
            {
                this.UpdateVisual();

                this.OnClickUse();
            }
        }

        public void OnClickUse()
        {
            // Marking the item as applied keeps RevertVisualToAppliedItem from undoing this choice
            // on hide or on a location change.
            PlayerData.TownItemPlacement.SetTownItem(this.shownTownItem);
            this.appliedTownItem = this.shownTownItem;
        }

        public void ChangeLocationTo(TownItemLocationID townItemLocationID)
        {
            if (IsInTutorial == true && townItemLocationID != TownItemLocationID.Playground)
            {
                return;
            }

            // Only logged; the change still goes ahead.
            if (this.isActiveAndEnabled == false)
            {
                UnityEngine.Debug.LogError("ChangeToLocation should only be called when window is open");
            }

            // Choosing the current location does nothing, so its preview is not reverted.
            if (townItemVisual == townItemLocationID.TownItemVisual)
            {
                return;
            }

            this.RevertVisualToAppliedItem();
            // The previous location gets its placed item back before the new location is shown
            // without camera interpolation.
            this.Show(townItemLocationID.TownItemVisual);
        }

        private bool IsInTutorial => TutorialID.BuyTownItem.IsActive;

        #region IOnWindowHide implementation

        void IOnWindowHide.OnWindowHide()
        {
            this.RevertVisualToAppliedItem();
        }

        #endregion
    }
}
