/*
 * Keeps one screen widget positioned over a 3D plate and shows either an owned-count badge or a
 * buy button for that plate's food. Initialize stores the plate and hooks the button's click. Each
 * frame, Update refreshes the icons and then moves the widget to the plate's projected screen
 * position. A click asks the food shop window to buy its current item.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Eating.Visuals;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.FoodShop;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Activities.Eating
{
    public class PlateGUI : MonoBehaviour
    {
        private static ServiceReference<IWindowService> windowService;

        private Plate plate;

        [SerializeField] private AmountIconSubPrefab amountIcon;
        [SerializeField] private UI.Generic.GenericButtonSubprefab addButton;

        private UnityEngine.Camera camera;

        public FoodItem FoodItem => plate.FoodItem;

        /// <summary>
        /// A null plate still activates the widget but skips the click hookup, and Update then does
        /// nothing for this widget.
        /// </summary>
        public void Initialize(Plate plate)
        {
            gameObject.SetActive(true);

            camera = UnityEngine.Camera.main;

            this.plate = plate;
            if (plate == null)
                return;

            addButton.OnClickEvent += AddButtonClick;
        }

        private void Update()
        {
            if (plate == null)
            {
                return;
            }

            UpdateIcons();

            // Projects through the main camera to screen pixels, then converts into the parent
            // rect's local space using the UI camera, so the widget sits over the plate at any
            // canvas scaling.
            var screenPoint = camera.WorldToScreenPoint(plate.transform.position);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform,
                                                                    screenPoint,
                                                                    windowService.Reference.UICamera,
                                                                    out var localPoint);
            transform.localPosition = localPoint;
        }

        private void UpdateIcons()
        {
            // Both icons stay hidden while the plate is inactive or its Y scale is below 1, for
            // example partway through a scale-up.
            if (!plate.gameObject.activeSelf || plate.transform.localScale.y < 1f)
            {
                amountIcon.gameObject.SetActive(false);
                addButton.gameObject.SetActive(false);
                return;
            }

            var itemCount = 0;
            if (plate.FoodItem != null)
                itemCount = plate.FoodItem.ItemInInventory.OwnedCount;

            if (itemCount > 0 && plate.FoodItem != null)
                amountIcon.Instance.SetAmountText(plate.FoodItem.ItemInInventory.OwnedCount);

            // Count 0 shows only the add button, count 1 shows neither, and 2 or more shows the
            // badge; a null FoodItem counts as 0.
            amountIcon.gameObject.SetActive(itemCount > 1);
            addButton.gameObject.SetActive(itemCount == 0);
        }

        private void AddButtonClick()
        {
            SingletonBehaviour<FoodShopWindow>.Instance.BuyFoodItem();
        }
    }
}
