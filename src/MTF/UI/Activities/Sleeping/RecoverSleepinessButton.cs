/*
 * Offers a button that immediately refills the sleeping stat for diamonds and wakes the
 * tamagotchi. On window initialization it hooks the click and shows the diamond price. A click
 * recovers for free during the sleeping tutorial, asks for confirmation and charges diamonds when
 * the player can afford it, or otherwise opens the store. Recovery plays a sound, sets the
 * sleeping activity's stat to 1, shows a floater, hides this widget and wakes the tamagotchi
 * through the sleeping window. CanShow lets the animated widget appear only while sleepiness is
 * below a configured threshold.
 */
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Currencies;
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Activities;
using Pelsara.MTF.Activities.Sleeping;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Alert;
using Pelsara.MTF.UI.Floaters;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.NavigationMenu;
using UnityEngine;

namespace Pelsara.MTF.UI.Activities.Sleeping
{
    public class RecoverSleepinessButton : MonoBehaviour, IOnWindowInitialized, IWidgetAnimationCondition
    {
        [SerializeField] private AnimatedWidget animatedWidget;
        [SerializeField] private IconGenericButtonSubPrefab button;
        [SerializeField] private PriceGUISubPrefab priceGUISubPrefab;

        [SerializeField] private SleepingWindow sleepingWindow;
        private Color defaultColor;

        [SerializeField] private AudioKeyReference recoverAudio;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            button.Instance.OnClickEvent += OnClick;
            priceGUISubPrefab.SetPrice(Price.Currency(CurrencyID.Diamonds,
                                                               GeneralSheet.Sleeping.DiamondsEnergyBuyCost));
        }

        private void OnClick()
        {
            // During the tutorial, recovery is free and skips the confirmation.
            if (TutorialID.Sleeping.IsActive)
            {
                RecoverSleepiness();
                return;
            }

            // An exact balance is enough: with a cost of 10, a balance of 10 diamonds passes.
            if (CurrencyID.Diamonds.PlayerAmount.Value >= GeneralSheet.Sleeping.DiamondsEnergyBuyCost)
            {
                SingletonBehaviour<AlertWindow>.Instance.ShowQuestion(LocalizationKeys.BedroomConfirmPopupTitle.Localized,
                                                                      LocalizationKeys.BedroomConfirmPopupMessage.FormatLocalized(GeneralSheet.Sleeping.DiamondsEnergyBuyCost),
                                                                      () =>
                                                                      {
                                                                          // Diamonds are subtracted only when the player
                                                                          // confirms, and before the recovery runs.
                                                                          CurrencyID.Diamonds.Subtract(GeneralSheet.Sleeping.DiamondsEnergyBuyCost);
                                                                          RecoverSleepiness();
                                                                      });
            }
            else
            {
                WindowID.NavigationWindowIDs.Store.Window.Open();
            }
        }

        private void RecoverSleepiness()
        {
            recoverAudio.Play(this);
            ActivityID.Sleeping.StatType.SetValue(1f);
            Pelsara.Framework.Services.Services.FloaterService.Show(FloaterType.Positive, LocalizationKeys.ActivitiesSleepynessRecovered.Localized);
            // Hides this widget first, then WakeUp switches to day; WakeUp does nothing if it is
            // already day.
            Hide();
            sleepingWindow.WakeUp();
        }

        public void Show()
        {
            animatedWidget.Show();
        }

        public void Hide()
        {
            animatedWidget.Hide(false);
        }

        /// <summary>
        /// Read by the widget animation system: with a threshold of 0.3, sleepiness 0.2 allows
        /// showing and 0.3 does not.
        /// </summary>
        public bool CanShow
        {
            get
            {
                var sleepiness = Singleton<ActiveTamagotchi>.Instance.Stats[StatType.Sleepiness].Value;
                return sleepiness < GeneralSheet.Sleeping.AllowBuyingEnergyWhenBelow;
            }
        }
    }
}
