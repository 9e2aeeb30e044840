// Stand-in for the device's local notifications (Unity.Notifications.Android): keeps what is scheduled, never shows it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public enum Importance
    {
        None,
        Low,
        Default,
        High
    }

    public struct AndroidNotificationChannel
    {
        public AndroidNotificationChannel(string id, string name, string description, Importance importance)
        {
            Id = id;
            Name = name;
            Description = description;
            Importance = importance;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Importance Importance { get; set; }
    }

    /// <summary>
    /// Only title, text and fire time; the package's notification also has icons, a repeat interval
    /// and more.
    /// </summary>
    public struct AndroidNotification
    {
        public AndroidNotification(string title, string text, DateTime fireTime)
        {
            Title = title;
            Text = text;
            FireTime = fireTime;
        }

        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        private static readonly Dictionary<string, AndroidNotificationChannel> channels = new Dictionary<string, AndroidNotificationChannel>();
        private static readonly List<AndroidNotification> scheduled = new List<AndroidNotification>();
        private static int lastId;

        static AndroidNotificationCenter()
        {
            EngineLoop.Resetting += () =>
            {
                channels.Clear();
                scheduled.Clear();
            };
        }

        // The notifications waiting on the device, oldest first (for the host and tests).
        public static IReadOnlyList<AndroidNotification> Scheduled => scheduled;

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel) => channels[channel.Id] = channel;

        // Answers the notification's id.
        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            scheduled.Add(notification);
            return ++lastId;
        }

        public static void CancelAllScheduledNotifications() => scheduled.Clear();
    }
}
