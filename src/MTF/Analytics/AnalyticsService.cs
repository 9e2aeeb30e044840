/*
 * Sends game analytics events through the DeltaDNA SDK and tracks which window or UI element an
 * interaction came from. Awake loads a cached country code and starts refreshing it, starts the
 * SDK, then waits for dependencies before Initialize subscribes to window open and focus events
 * and runs base.Awake. Send stamps each event with shared player and game-state parameters. When
 * logging is on, it keeps up to ten recent events for inspection. It records the event and
 * remembers its UUID so later transaction events can refer to it. Window IDs and the UI
 * interaction sheet are cross-checked, and analytics IDs that don't match are logged as errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DeltaDNA;
using Pelsara.Framework.Core;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Building;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Items;
using Pelsara.MTF.Objectives;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Tools;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using Statistics = Pelsara.MTF.Gameplay.Statistics;

namespace Pelsara.MTF.Analytics
{
	[ServiceInterface]
	[TweakableClass("General")]
	[DependsOn(typeof(IWindowService))]
	public class AnalyticsService : AutoRegisterService<AnalyticsService>
	{
		/// <summary>
		/// Snapshot of a sent event, kept in lastEvents when logging is on; ToString prints the
		/// name, then one "key: value" line per parameter.
		/// </summary>
		class SentEventData
		{
			public string debugID;
			public Dictionary<string, object> parameters;

			public override string ToString()
			{
				StringBuilder builder = new StringBuilder();

				builder.AppendLine("Name: " + debugID);
				foreach(var parameter in this.parameters)
				{
					builder.AppendLine(parameter.Key + ": " + parameter.Value);
				}

				return builder.ToString();
			}
		}

		[TweakableField]
		public string EnvironmentKey { get { return DDNA.Instance.EnvironmentKey; } }

		[TweakableField]
		public string ClientVersion { get { return DDNA.Instance.ClientVersion; } }

		[TweakableField]
		public string UserID { get { return DDNA.Instance.UserID; } }

		[TweakableField]
		public string CollectURL { get { return DDNA.Instance.CollectURL; } }
		
		[TweakableField]
		public string EngageURL { get { return DDNA.Instance.EngageURL; } }

		/// <summary>
		/// Falls back to LastWindowUITargetID while no target is stored, and stores a non-empty
		/// fallback. Later calls keep returning it until OnFocusWindowChanged or a UI interaction
		/// event overwrites it.
		/// </summary>
		public string LastUITargetID
		{
			get
			{
				if(string.IsNullOrEmpty(lastUITargetID))
				{
					lastUITargetID = LastWindowUITargetID;
				}

				return lastUITargetID;
			}
		}

		/// <summary>
		/// Prefers the ID recorded by focus changes or navigation. Before one exists, it reads the
		/// focused window's analytics ID without storing it, and returns empty when there is no
		/// focused window or it has no analytics ID.
		/// </summary>
		public string LastWindowUITargetID
		{
			get
			{
				if(!string.IsNullOrEmpty(lastWindowUITargetID))
				{
					return lastWindowUITargetID;
				}

				var focussedWindow = Services.WindowService.FocussedWindow;

				if(focussedWindow != null && !string.IsNullOrEmpty(focussedWindow.ID.AnalyticsID))
				{
					return focussedWindow.ID.AnalyticsID;
				}

				return string.Empty;
			}
		}

		public EventMetaData? LastEventMetaData { get { return this.lastEventMetaData; } }

		private const string COUNTRYCODE_KEY = "COUNTRYCODE";

		/// <summary>
		/// Newest first and capped at ten entries by Send; filled only when logging is on.
		/// </summary>
		[TweakableField(TweakFlag.ReadOnly)]
		List<SentEventData> lastEvents = new List<SentEventData>();

		/// <summary>
		/// Null until the first Send; VirtualTransactionEvents reads it to link a transaction to
		/// the event before it.
		/// </summary>
		private EventMetaData? lastEventMetaData = null;

		[TweakableField(TweakFlag.ReadOnly)]
		string countryCode = string.Empty;

		string lastUITargetID = string.Empty;
		string lastWindowUITargetID = string.Empty;

		/// <summary>
		/// Order matters here. The SDK's automatic start events are switched off and the client
		/// version is set before StartSDK runs. base.Awake runs only in Initialize, once
		/// WaitForDependencies calls back.
		/// </summary>
		protected override void Awake()
		{
			ValidateWindowIDs();

			DDNA.Instance.Settings.OnFirstRunSendNewPlayerEvent = false;
			DDNA.Instance.Settings.OnInitSendGameStartedEvent = false;
			
			// Starts before StartSDK; the saved code (or empty) is used until the request
			// completes, then replaced. Without a connection or on an error,
			// the saved code (or empty) is kept.
			FindUserCountry();

			DDNA.Instance.ClientVersion = Application.version;
			DDNA.Instance.StartSDK
			(
				BuildEnvironment.Instance.DeltaDnaKey,
				BuildEnvironment.Instance.DeltaDnaCollectUrl,
				BuildEnvironment.Instance.DeltaDnaEngageUrl
			);

			this.WaitForDependencies(Initialize);
		}

		void FindUserCountry()
		{
			// Value saved by an earlier successful request, or empty on the first run.
			this.countryCode = SaveFile.GetString(COUNTRYCODE_KEY, string.Empty);

			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				var www = new WWW("https://ipinfo.io/country");

				StartCoroutine(FetchUserCountry(www));
			}
		}

		/// <summary>
		/// Waits for the request to finish. On success the trimmed response body becomes the
		/// country code and is saved for the next launch; on error nothing changes.
		/// </summary>
		private IEnumerator FetchUserCountry(WWW www)
		{
			yield return www;

			if(string.IsNullOrEmpty(www.error))
			{
				this.countryCode = www.text.Trim();

				SaveFile.SetString(COUNTRYCODE_KEY, this.countryCode);
			}
		}

		/// <summary>
		/// Subscribing here, after the dependency wait, means the window service is in place before
		/// its events are used.
		/// </summary>
		void Initialize()
		{
			Services.WindowService.OnBeforeWindowOpenEvent += OnBeforeWindowOpen;
			Services.WindowService.OnFocusWindowChangedEvent += OnFocusWindowChanged;
			base.Awake();
		}

		/// <summary>
		/// Windows without an analytics ID leave both stored IDs unchanged, so the last tagged
		/// window stays the source.
		/// </summary>
		void OnFocusWindowChanged(Window from, Window to)
		{
			if(to != null && !string.IsNullOrEmpty(to.ID.AnalyticsID))
			{
				lastUITargetID = to.ID.AnalyticsID;
				lastWindowUITargetID = to.ID.AnalyticsID;
			}
		}

		/// <summary>
		/// Reports only window opens caused by navigation. The event's source is read before
		/// lastWindowUITargetID is overwritten, so it names the previous window and the opened
		/// window becomes the source for later interactions.
		/// </summary>
		void OnBeforeWindowOpen(Window window)
		{
			if(NavigationGUI.IsProcessingNavigationEvent && window != null && !string.IsNullOrEmpty(window.ID.AnalyticsID))
			{
				UiInteractionEvent.Send(LastWindowUITargetID, string.Empty, 0, window.ID.AnalyticsID, string.Empty, 0, "null", "null", "null");
				lastWindowUITargetID = window.ID.AnalyticsID;
			}
		}
		
		/// <summary>
		/// Default parameters are added before the debug snapshot is taken, so the log shows them.
		/// The UUID is added to the snapshot's parameters only after RecordEvent returns it.
		/// </summary>
		public EventMetaData Send(AnalyticsEvent gameEvent)
		{
			AddDefaultParameters(gameEvent);

			SentEventData sentEventData = null;

			// Logging covers debug builds, the editor, and builds with debug features enabled.
			var log = (Debug.isDebugBuild || Application.isEditor || BuildEnvironment.Instance.EnableDebugFeatures);

			if(log)
			{
				sentEventData = new SentEventData();

				sentEventData.debugID = gameEvent.DebugID;
				sentEventData.parameters = gameEvent.Parameters.AsDictionary();

				lastEvents.Insert(0, sentEventData);

				// Inserting an eleventh entry drops the oldest one, which sits at the end of the
				// list.
				if(lastEvents.Count > 10)
				{
					lastEvents.RemoveAt(lastEvents.Count - 1);
				}

				// Outside the editor every logged event is printed; in the editor only when the
				// development setting asks for it.
				if(!Application.isEditor || DevelopmentSettings.LogAnalyticsEvents)
				{
					Debug.Log("Sending event: <color=cyan>" + gameEvent.DebugID + "</color>\n" + sentEventData);
				}
			}
			
			UpdateLastTargetID(gameEvent);
			
			var eventMetaData = new EventMetaData
			{
				eventUUID = DDNA.Instance.RecordEvent<GameEvent>(gameEvent),
				eventName = gameEvent.Name
			};

			// VirtualTransactionEvents sends this UUID with the next transaction.
			this.lastEventMetaData = eventMetaData;

			if(log)
			{
				sentEventData.parameters.Add("eventUUID", eventMetaData.eventUUID);
			}
			
			return eventMetaData;
		}
		
		/// <summary>
		/// Country and client version go on every event. Stats, level, character, career and
		/// balances are added only while an active Tamagotchi exists, because several of them read
		/// from it.
		/// </summary>
		void AddDefaultParameters(AnalyticsEvent gameEvent)
		{
			gameEvent.AddParam("userCountry", this.countryCode);
			gameEvent.AddParam("clientVersion", Application.version);
			gameEvent.AddParam("clientVersion", Application.version);

			if(ActiveTamagotchi.Instance == null) { return; }
			
			gameEvent.AddParam("happiness", Statistics.StatType.Happiness.Value);
			gameEvent.AddParam("sleepiness", Statistics.StatType.Sleepiness.Value);
			gameEvent.AddParam("hunger", Statistics.StatType.Hunger.Value);
			gameEvent.AddParam("urgency", Statistics.StatType.Urgency.Value);
			gameEvent.AddParam("dirty", Statistics.StatType.Dirty.Value);
			// Hygiene is the mean of dirty and urgency; for example, dirty 40 and urgency 60 give
			// 50.
			gameEvent.AddParam("hygiene", (Statistics.StatType.Dirty.Value + Statistics.StatType.Urgency.Value) / 2f);


			gameEvent.AddParam("level", PlayerData.Instance.DisplayLevel);

			gameEvent.AddParam("characterID", ActiveTamagotchi.Instance.TamagotchiID.Name);
			gameEvent.AddParam("characterStep", ActiveTamagotchi.Instance.TamagotchiID.EvolutionPhaseID.Name);
			gameEvent.AddParam("outfitID", ActiveTamagotchi.Instance.CostumeItem.Name);
			
			// Career parameters are skipped when no career path is active.
			if(Services.CareerPathService.CurrentCareerPath != null)
			{
				AddCareerPathParameters(gameEvent);
			}

			gameEvent.AddParam("coinsBalance", Currencies.CurrencyID.Coins.PlayerAmount.Value);
			gameEvent.AddParam("diamondsBalance", Currencies.CurrencyID.Diamonds.PlayerAmount.Value);
			gameEvent.AddParam("momentsUnlocked", PlayerData.GameStats.MomentsCompletedCount);
			gameEvent.AddParam("careersCompleted", PlayerData.GameStats.CareersCompletedCount);
			gameEvent.AddParam("tamagotchiCompleted", PlayerData.GameStats.TamagotchisUnlockedCount);
		}

		/// <summary>
		/// Adds the career name and completion. Then, for each requirement, it adds progress,
		/// required count and name under keys that depend on the objective type; other objective
		/// types add nothing.
		/// </summary>
		private void AddCareerPathParameters(AnalyticsEvent gameEvent)
		{
			gameEvent.AddParam("career", Services.CareerPathService.CurrentCareerPath.Name);
			gameEvent.AddParam("careerCompleted", Services.CareerPathService.IsComplete);

			for(int i = 0; i < Services.CareerPathService.Requirements.Count; i++)
			{
				var objective = Services.CareerPathService.Requirements[i];

				// Minigame objectives also send the minigame's name, which the costume and food
				// branches don't.
				var miniGameObjective = objective as MinigameObjective;

				if(miniGameObjective != null)
				{
					gameEvent.AddParam("miniGameObjectiveCompletion", miniGameObjective.Progress);
					gameEvent.AddParam("miniGameObjectiveValue", miniGameObjective.RequiredCount);
					gameEvent.AddParam("miniGameObjectiveGame", miniGameObjective.MinigameID.Name);
					gameEvent.AddParam("miniGameObjectiveName", miniGameObjective.AnalyticsName);
				}
				else if(objective is CostumeItemObjective)
				{
					var costumeItemObjective = (CostumeItemObjective)objective;
					
					gameEvent.AddParam("outfitObectiveCompletion", costumeItemObjective.Progress);
					gameEvent.AddParam("outfitObjectiveValue", costumeItemObjective.RequiredCount);
					gameEvent.AddParam("outfitObjectiveName", costumeItemObjective.AnalyticsName);
				}
				else if(objective is FoodItemObjective)
				{
					var foodItemObjective = (FoodItemObjective)objective;
					
					gameEvent.AddParam("foodObjectiveCompletion", foodItemObjective.Progress);
					gameEvent.AddParam("foodObjectiveValue", foodItemObjective.RequiredCount);
					gameEvent.AddParam("foodObjectiveName", foodItemObjective.AnalyticsName);
				}
			}
		}

		/// <summary>
		/// Only UI interaction events change LastUITargetID. The event's parameters must hold a
		/// string under "target", or the dictionary lookup throws.
		/// </summary>
		void UpdateLastTargetID(AnalyticsEvent gameEvent)
		{
			var uiGameEvent = gameEvent as UiInteractionEvent;

			if(uiGameEvent == null) { return; }

			this.lastUITargetID = (string)uiGameEvent.Parameters.AsDictionary()["target"];
		}

		/// <summary>
		/// Editor validation waits until the sheet is loaded, because ValidateWindowIDs reads it.
		/// </summary>
		void OnValidate()
		{
			if(AnalyticsUIInteractionSheet.Instance == null) { return; }

			ValidateWindowIDs();
		}

		/// <summary>
		/// Checks in both directions. Each window ID with an analytics ID must appear as a source
		/// in the UI interaction sheet, and each non-empty sheet source must match some window's
		/// analytics ID. Mismatches are only logged.
		/// </summary>
		void ValidateWindowIDs()
		{
			var windowIDs = WindowID.Values;

			for (var i = 0; i < windowIDs.Count; i++)
			{
				var windowID = windowIDs[i];

				if(string.IsNullOrEmpty(windowID.AnalyticsID)) { continue; }

				if(!CheckIfSourceAnalyticsIDExists(windowID.AnalyticsID))
				{
					Debug.LogError("Unknown window analytics ID: " + windowID.AnalyticsID);
				}
			}
			
			for (int i = 0; i < AnalyticsUIInteractionSheet.Instance.Count; i++)
			{
				var record = AnalyticsUIInteractionSheet.Instance[i];

				if(!string.IsNullOrEmpty(record.Sources))
				{
					if(!WindowIDWithAnalyticsIDExists(record.Sources))
					{
						Debug.LogError("Analytics ID not connected to any window: " + record.Sources);
					}
				}
			}
		}

		/// <summary>
		/// Linear scan over all window IDs, skipping those without an analytics ID.
		/// </summary>
		bool WindowIDWithAnalyticsIDExists(string analyticsID)
		{
			var windowIDs = WindowID.Values;

			for (var i = 0; i < windowIDs.Count; i++)
			{
				var windowID = windowIDs[i];

				if(string.IsNullOrEmpty(windowID.AnalyticsID)) { continue; }

				if(analyticsID == windowID.AnalyticsID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Exact, case-sensitive match against each record's Sources.
		/// </summary>
		static bool CheckIfSourceAnalyticsIDExists(string analyticsID)
		{
			for (int i = 0; i < AnalyticsUIInteractionSheet.Instance.Count; i++)
			{
				var record = AnalyticsUIInteractionSheet.Instance[i];

				if(record.Sources == analyticsID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Exact, case-sensitive match against each record's Targets.
		/// </summary>
		static bool CheckIfTargetAnalyticsIDExists(string analyticsID)
		{
			for (int i = 0; i < AnalyticsUIInteractionSheet.Instance.Count; i++)
			{
				var record = AnalyticsUIInteractionSheet.Instance[i];

				if(record.Targets == analyticsID)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Uses the current window ID as the source, as OnBeforeWindowOpen does, but leaves the
		/// stored window ID unchanged.
		/// </summary>
		public void SendUiInteractionEvent(string targetID)
		{
			UiInteractionEvent.Send(LastWindowUITargetID, string.Empty, 0, targetID, string.Empty, 0, "null", "null", "null");
		}
	}
}
