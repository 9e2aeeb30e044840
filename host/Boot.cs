// The boot scene, as the engine would load it: one object for each of the game's boot components, in this order
// (their Awake runs as each is added; Start and the rest run from the first frame on). Scenes are not written,
// so the objects are built here from the game's own classes.
using System;
using System.Linq;
using System.Reflection;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Gameplay.DayNightSwitching;
using Pelsara.MTF.Gameplay.Gifts;
using Pelsara.MTF.Snapshots.Camera;
using UnityEngine;

namespace Host
{
    public static class Boot
    {
        /// <summary>The boot scene's components, by their full names in the game's assembly.</summary>
        public static readonly string[] Components =
        {
            "Pelsara.MTF.Initialization.Initializer",
            "Pelsara.MTF.Initialization.Scenes.SceneLoader",
            "Pelsara.MTF.Camera.CameraController",
            "Pelsara.MTF.Raygun.RaygunLogger",
            "Pelsara.MTF.Audio.TamagotchiAudioManager",
            "Pelsara.MTF.Analytics.AnalyticsService",
            "Pelsara.MTF.Ads.AdsService",
            "Pelsara.MTF.Store.StoreService",
            "Pelsara.MTF.Notifications.NotificationService",
            "Pelsara.MTF.Social.Facebook.TamagotchiFacebookService",
            "Pelsara.MTF.GameActivities.TamagotchiGameActivitiesService",
            "Pelsara.MTF.Player.DailyChallengeService",
            "Pelsara.MTF.Gameplay.Gifts.GiftsService",
            "Pelsara.MTF.Activities.Sleeping.SleepingService",
            "Pelsara.MTF.Snapshots.SnapshotSystem",
            "Pelsara.MTF.Gameplay.Photos.TexturePhotoService",
            "Pelsara.MTF.Memories.TakePhotoService",
            "Pelsara.MTF.Memories.TamatownMemorableMomentService",
            "Pelsara.MTF.UI.WindowManager.TamagotchiWindowManager",
            "Pelsara.MTF.Environments.EnvironmentService",
            "Pelsara.MTF.Onboarding.OnboardingService",
            "Pelsara.MTF.Gameplay.DayNightSwitching.DayNightSwitcher",
            "Pelsara.MTF.Gameplay.Evolution.InterruptingWindowScheduler",
            "Pelsara.MTF.Gameplay.OpenStartUpWindow",
            "Pelsara.MTF.Initialization.SplashScreen",
        };

        /// <summary>Builds the boot scene, less the components named in leaveOut. Returns the components that are not in the build.</summary>
        public static string[] Load(params string[] leaveOut)
        {
            var game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "MTF")
                ?? System.Reflection.Assembly.Load("MTF");
            var missing = Components.Where(name => game.GetType(name) == null).ToArray();
            foreach (string name in missing)
                Debug.LogWarning("host: boot component " + name + " is not in the build");
            House.Register();
            TownContent.Register();
            MinigameContent.Register();
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            foreach (Type type in Components.Except(leaveOut).Select(name => game.GetType(name)).Where(t => t != null))
                new GameObject(type.Name).AddComponent(type);
            // The present the gift service shows in town, and the game camera's background, light by day and dark at night.
            Content.Set(UnityEngine.Object.FindObjectOfType<GiftsService>(), "presentPrefab", TownContent.Present());
            GameObject gameCamera = UnityEngine.Object.FindObjectOfType<CameraController>().AspectCamera.gameObject;
            gameCamera.SetActive(false);
            var background = gameCamera.AddComponent<CameraBackgroundColorDayNight>();
            Content.Set(background, "dayColor", new Color(0.6f, 0.8f, 1f));
            Content.Set(background, "nightColor", new Color(0.05f, 0.05f, 0.2f));
            gameCamera.SetActive(true);
            // The snapshot studio's camera, where the shops' item pictures are shot.
            var studio = new GameObject("SnapshotCamera");
            studio.SetActive(false);
            var camera = studio.AddComponent<SnapshotCameraPositionComponent>();
            typeof(SnapshotCameraPositionComponent).GetField("cameraLocationID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(camera, SnapshotCameraLocationID.Default);
            studio.transform.position = new Vector3(0f, -100f, 0f);
            studio.SetActive(true);
            return missing;
        }
    }
}
