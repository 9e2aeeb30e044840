/*
 * Forwards Unity log messages of type error, assert and exception to Raygun, except when running
 * in the editor. Initialize runs from Awake: it creates the client, sets the device name and
 * device ID as user info and the application version, and subscribes to
 * Application.logMessageReceived. Each report is tagged with the build target. When the window
 * service is ready, it is also tagged with the open windows and the focussed window. Custom data
 * from several game singletons and from SaveFile is then added before sending.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Mindscape.Raygun4Unity;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Building;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Photos;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Pelsara.MTF.Raygun
{
    [TweakableClass("General")]
    public class RaygunLogger : MonoBehaviour
    {
        private const string API_KEY = "YOUR_RAYGUN_API_KEY";

        private RaygunClient raygunClient;

        private ServiceReference<IWindowService> windowService = default(ServiceReference<IWindowService>);

        private void Awake()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The guard keeps a second call from creating another client and subscribing the
            // handler twice, which would send every error twice.
            if (raygunClient != null)
                return;

            Debug.Log("ErrorLogger Initialized");

            raygunClient = new RaygunClient(API_KEY);
            Application.logMessageReceived += OnLogMessageReceived;

            // Add user info
            raygunClient.UserInfo = new Mindscape.Raygun4Unity.Messages.RaygunIdentifierMessage(SystemInfo.deviceName)
            {
                UUID = SystemInfo.deviceUniqueIdentifier
            };

            // Add version
            raygunClient.ApplicationVersion = Application.version;
        }

        private void OnLogMessageReceived(string condition, string stacktrace, LogType type)
        {
            if (ShouldSubmit(type) == false)
                return;

            SubmitErrorEvent(condition, stacktrace);
        }

        private bool ShouldSubmit(LogType type)
        {
            // Don't log in editor
            if (Application.isEditor)
                return false;

            // Only log errors and exceptions
            if (type == LogType.Warning || type == LogType.Log)
                return false;

            return true;
        }

        private void SubmitErrorEvent(string condition, string stacktrace)
        {
            var customData = new Dictionary<string, string>();

            IList<string> tags = new List<string>();
            tags.Add("buildtarget/" + BuildEnvironment.Instance.BuildTarget);

            // Try adding window info
            try
            {
                // The whole window lookup sits in the try so that any failure while reading window
                // state still lets the report go out, flagged with failedToGetWindowInfo instead.
                if (windowService.IsReady)
                {
                    // The reference is cast to the concrete WindowManager to reach OpenWindows and
                    // FocussedWindow. If it is some other type, the cast throws, and the catch
                    // below handles it.
                    var windowManager = (WindowManager) windowService.Reference;

                    for (int i = 0; i < windowManager.OpenWindows.Count; i++)
                    {
                        tags.Add("window/" + windowManager.OpenWindows[i].ID.Name);
                    }
                    
                    if (windowManager.FocussedWindow != null)
                    {
                        tags.Add("focussedWindow/" + windowManager.FocussedWindow.ID.Name);
                        customData.Add("FocussedWindow", windowManager.FocussedWindow.ID.Name);
                    }
                }
            }
            catch
            {
                customData.Add("failedToGetWindowInfo", "true");
            }

            // Adding game state
            AddCurrentGameState(customData);

            // Send
            raygunClient.Send(condition, stacktrace, tags, customData);
        }

        /// <summary>
        /// All contributors write into the same dictionary. Dictionary.Add throws on a repeated
        /// key, so the keys each one adds must not overlap.
        /// </summary>
        private void AddCurrentGameState(Dictionary<string, string> customData)
        {
            ((IRaygunAddCustomData) PlayerData.Instance).AddCustomData(customData);
            ((IRaygunAddCustomData) PhotoStorageService.Instance).AddCustomData(customData);
            ((IRaygunAddCustomData) ActiveTamagotchi.Instance).AddCustomData(customData);
            TutorialIDs.AddCustomData(customData);
            SaveFile.AddCustomData(customData);
        }

        [TweakAction]
        private void ReportError()
        {
            // No exception exists here, so the current call stack is captured with a new
            // StackTrace and sent as the stack trace text.
            SubmitErrorEvent("Raygun test error", new StackTrace().ToString());
        }

    }
}
