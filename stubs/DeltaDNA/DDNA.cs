// Stand-in for the DeltaDNA analytics SDK entry point (DeltaDNA.DDNA): records the events it is given, sends nothing.
using System;
using System.Collections.Generic;
using DeltaDNA.MiniJSON;
using UnityEngine;

namespace DeltaDNA
{
    public class DDNA
    {
        private const string USER_ID_KEY = "DDSDK_USER_ID";

        private static DDNA instance;

        private readonly List<GameEvent> recorded = new List<GameEvent>();

        private DDNA()
        {
            EngineLoop.Resetting += recorded.Clear;
        }

        public static DDNA Instance => instance ??= new DDNA();

        public Settings Settings { get; } = new Settings();
        public string ClientVersion { get; set; }
        public string EnvironmentKey { get; private set; }
        public string CollectURL { get; private set; }
        public string EngageURL { get; private set; }
        public string UserID { get; private set; }

        // Every event recorded so far, oldest first (for the host and tests).
        public IReadOnlyList<GameEvent> Recorded => recorded;

        // The user id is made once per player and kept in the player prefs, as the SDK does.
        public void StartSDK(string envKey, string collectURL, string engageURL)
        {
            EnvironmentKey = envKey;
            CollectURL = collectURL;
            EngageURL = engageURL;
            UserID = PlayerPrefs.GetString(USER_ID_KEY, "");
            if (UserID == "")
            {
                UserID = Guid.NewGuid().ToString();
                PlayerPrefs.SetString(USER_ID_KEY, UserID);
            }
        }

        // Keeps the event and answers its UUID; prints one line per event when MTF_PRINT_ANALYTICS is set.
        public string RecordEvent<T>(T gameEvent) where T : GameEvent
        {
            recorded.Add(gameEvent);
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MTF_PRINT_ANALYTICS")))
            {
                Console.Out.WriteLine("[analytics] " + gameEvent.Name + " " + Json.Serialize(gameEvent.Parameters.AsDictionary()));
            }
            return Guid.NewGuid().ToString();
        }
    }

    public class Settings
    {
        public bool OnFirstRunSendNewPlayerEvent { get; set; } = true;
        public bool OnInitSendGameStartedEvent { get; set; } = true;
    }
}
