using System;
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Unity.Notifications.Android;

namespace Pelsara.MTF.Notifications
{
    /// <summary>
    /// Schedules the game's local notifications on the device when the game goes to the background
    /// and the player allows notifications: the next gift, the next evolution and a reminder to come
    /// back. They are cancelled when the game starts or comes back.
    /// </summary>
    [ServiceInterface]
    public class NotificationService : AutoRegisterService<NotificationService>
    {
        private const string CHANNEL_ID = "reminders";

        protected override void Awake()
        {
            AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel(CHANNEL_ID,
                LocalizationKeys.NotificationsTitle.Localized, string.Empty, Importance.Default));
            AndroidNotificationCenter.CancelAllScheduledNotifications();
            base.Awake();
        }

        private void OnApplicationPause(bool paused)
        {
            AndroidNotificationCenter.CancelAllScheduledNotifications();

            if (paused && PlayerData.Settings.SendNotifications.Value)
            {
                ScheduleNotifications();
            }
        }

        private void ScheduleNotifications()
        {
            // The gift service answers -1 while it has no gift timer.
            if (Services.References.GiftsService.IsReady && Services.GiftsService.NextGiftRemainingTime > 0)
            {
                Schedule("gift", LocalizationKeys.NotificationsGiftsBracket1, Services.GiftsService.NextGiftRemainingTime);
            }

            if (ActiveTamagotchi.Instance != null && ActiveTamagotchi.Instance.Evolution.EvolutionRemainingTime > 0)
            {
                Schedule("evolution", LocalizationKeys.NotificationsEvolution, ActiveTamagotchi.Instance.Evolution.EvolutionRemainingTime);
            }

            Schedule("come_back", LocalizationKeys.NotificationsComeBack, GeneralSheet.Instance[0].NotificationsComeBackDurationInHours * 3600f);
        }

        private void Schedule(string notificationName, LocalizationKey text, float secondsFromNow)
        {
            var notification = new AndroidNotification(LocalizationKeys.NotificationsTitle.Localized, text.Localized,
                DateTime.Now.AddSeconds(secondsFromNow));
            int id = AndroidNotificationCenter.SendNotification(notification, CHANNEL_ID);

            NotificationSentEvent.Send(id.ToString(), notificationName);
        }
    }
}
