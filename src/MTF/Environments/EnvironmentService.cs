/*
 * Keeps one environment scene loaded at a time. A switch despawns the current scene's pooled
 * objects and unloads it, closes windows tied to other environments, and loads the new scene
 * additively while a loading game state is active. Unity's sceneLoaded and sceneUnloaded
 * notifications drive the rest: one frame after a load, the entry becomes current, events fire,
 * and callbacks queued for that scene run once and are cleared. Start picks the initial
 * environment and unloads other open environment scenes; readiness is reported only after that
 * sequence and once the initial scene is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.Routines;
using Pelsara.Framework.Enums;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.General;
using Pelsara.MTF.GameStateMachines;
using Pelsara.MTF.Audio;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Initialization;
using Pelsara.MTF.Initialization.Scenes;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay;
using Pelsara.Pooling;

namespace Pelsara.MTF.Environments
{
	/// <summary>
	/// Switches between different environment scenes
	/// </summary>
	[ServiceInterface]
	[TweakableClass("General")]
	[NeedsInitializing]
	public class EnvironmentService : AutoRegisterService<EnvironmentService>, IAsyncService
	{
		#region Events

		public event Action OnBeforeSceneSwitchEvent
		{
			add => onBeforeSceneSwitchEvent += value;
			remove => onBeforeSceneSwitchEvent -= value;
		}

		public event Action OnAfterSceneSwitchEvent
		{
			add => onAfterSceneSwitchEvent += value;
			remove => onAfterSceneSwitchEvent -= value;
		}

		#endregion

		#region Fields

		/// <summary>
		/// Set only in the delayed load handler and cleared by UnloadScene, so it is null between
		/// an unload and the next load.
		/// </summary>
		[TweakableField(TweakFlag.ReadOnly)]
		private EnvironmentScene currentEnvironmentScene;
		private EnvironmentScene initialEnvironmentScene;

		private Events.Event onBeforeSceneSwitchEvent = new Events.Event();
		private Events.Event onAfterSceneSwitchEvent = new Events.Event();

		/// <summary>
		/// One-shot callbacks per entry, run in insertion order and emptied after the matching load
		/// or unload.
		/// </summary>
		private readonly Dictionary<EnvironmentScene, List<Action>> onSceneLoadCallbacks = new Dictionary<EnvironmentScene, List<Action>>();
		private readonly Dictionary<EnvironmentScene, List<Action>> onSceneUnloadCallbacks = new Dictionary<EnvironmentScene, List<Action>>();

		/// <summary>
		/// Static scratch lists reused by UnloadScene so each unload does not allocate new lists;
		/// both are cleared after use.
		/// </summary>
		private static readonly List<GameObject> rootGameObjectsCache = new List<GameObject>();
		private static readonly List<PoolMember> poolMemberCache = new List<PoolMember>();

		/// <summary>
		/// Set at the end of Start; ReportReady returns early before that, so loads that finish
		/// during Awake or the start-up unloads cannot report readiness.
		/// </summary>
		private bool completedStartSequence;

		// The environment we are attempting to switch to.
		private EnvironmentScene switchingToEnvironmentScene;

		#endregion

		#region Properties

		public EnvironmentScene CurrentEnvironmentScene => currentEnvironmentScene;

		public bool IsServiceReady { get; private set; }

		#endregion
		#region Initialization

		/// <summary>
		/// Scenes already open before this object existed go through OnSceneLoaded before
		/// subscribing, so they are handled like later loads; initialEnvironmentScene is still null
		/// here, so none of them triggers ReportReady.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();

			for (int i = 0; i < SceneManager.sceneCount; i++) {
				Scene scene = SceneManager.GetSceneAt(i);
				if (scene.isLoaded) {
					OnSceneLoaded(scene, LoadSceneMode.Additive);
				}
			}
			SceneManager.sceneLoaded += OnSceneLoaded;
			SceneManager.sceneUnloaded += OnSceneUnloaded;
			
			// Register tweakables
			for (int i = 0; i < EnvironmentScene.Values.Count; i++) {
				TweakPanel.RegisterTweakableObject(EnvironmentScene.Values[i]);
			}
		}

		/// <summary>
		/// Example: with House and Tamatown open and no start window, House becomes current,
		/// Tamatown is unloaded and awaited, then ReportReady runs. With only Tamatown open, it is
		/// unloaded, current stays null, and SwitchEnvironment loads House.
		/// </summary>
		private IEnumerator Start() {
			yield return new WaitWhile(() => SceneLoader.Instance == null || SceneLoader.Instance.IsReady == false);

			initialEnvironmentScene = EnvironmentScene.House;

			// A pending window bound to an environment overrides House as the starting scene.
			WindowID startWindow = InterruptingWindowScheduler.GetWindowToOpen();
			if (startWindow != null && startWindow.Environment != null) {
				initialEnvironmentScene = startWindow.Environment;
			}

			List<EnvironmentScene> superfluousEnvironmentScenes = new List<EnvironmentScene>();
			// Discards whatever the Awake replay set, so current depends only on whether the
			// initial scene is already open.
			currentEnvironmentScene = null;
			for (int i = 0; i < SceneManager.sceneCount; i++) {
				EnvironmentScene environmentScene = EnvironmentScenes.FindEnvironmentScene(SceneManager.GetSceneAt(i));
				if (environmentScene == null) { continue; }
				if (environmentScene == initialEnvironmentScene) {
					currentEnvironmentScene = initialEnvironmentScene;
				}
				else {
					superfluousEnvironmentScenes.Add(environmentScene);
				}
			}

			for (int i = 0; i < superfluousEnvironmentScenes.Count; i++) {
				// Each unload is awaited before the next one starts.
				yield return SceneManager.UnloadSceneAsync(superfluousEnvironmentScenes[i].Scene);
			}

			completedStartSequence = true;

			// If the initial scene was not open, the normal switch path loads it, and its delayed
			// load handler can report ready because completedStartSequence is now true.
			if (currentEnvironmentScene != initialEnvironmentScene) {
				SwitchEnvironment(initialEnvironmentScene);
			}
			else if (currentEnvironmentScene.Scene.isLoaded) {
				// At this point, the scene is loaded but we were unable to report that the scene is ready
				// as it would have been reported too early in OnSceneLoaded callback.
				ReportReady();
			}
		}

		#endregion

		#region Public API

		/// <summary>
		/// Coroutine that yields each frame until the new scene's load callbacks have run, and ends
		/// at once if the scene is already current. If that scene is already pending, the flag
		/// callback is queued behind the pending load.
		/// </summary>
		public IEnumerator WaitForEnvironment(EnvironmentScene newScene)
		{
			bool isLoaded = false;

			if (newScene.IsActive)
			{
				yield break;
			}
			
			SwitchEnvironment(newScene, () =>
			{
				isLoaded = true;
			});

			while (isLoaded == false)
			{
				yield return null;
			}
		}

		public void SwitchEnvironment(EnvironmentScene newScene, Action callback = null)
		{
			// Switching to the current scene is logged as an error but still runs the callback
			// synchronously, so a waiting coroutine does not hang.
			if (newScene == currentEnvironmentScene) {
				Debug.LogError("Switching to current environment scene " + newScene.Name, newScene);
				if (callback != null) {
					callback();
				}
				return;
			}
	
			// A request for the scene already being loaded only queues the callback; no second
			// load is started.
			if (newScene == switchingToEnvironmentScene) {
				if (callback != null) {
					AddSceneLoadCallback(newScene, callback);
				}
				return;
			}

			// Paired with EndLoading in OnSceneLoaded, which runs only for the load that matched
			// the pending request.
			BeginLoading();

			// Unload current scene
			if (currentEnvironmentScene != null) {
				// The before-switch event fires only when an old scene is actually valid and about
				// to be unloaded, so the first load of a session skips it.
				if (currentEnvironmentScene.Scene.IsValid()) {
					onBeforeSceneSwitchEvent.Dispatch();
					Debug.Log("Unload environment scene " + currentEnvironmentScene.ScenePath);
					UnloadScene(currentEnvironmentScene);
				}
			}

			// Closes only windows flagged to auto-close that belong to some other environment;
			// windows with no environment, or bound to the new scene, stay open.
			if (Pelsara.Framework.Services.Services.References.WindowService.IsReady) {
				IList<Pelsara.Framework.UserInterface.Window> openWindows = Pelsara.Framework.Services.Services.WindowService.OpenWindows;
				for (int i = 0; i < openWindows.Count; i++) {
					WindowID windowId = openWindows[i].ID;
					if (windowId.AutoCloseOnEnvironmentSwitch == false) continue; 
					if (windowId.Environment == null) continue;
					if (windowId.Environment == newScene) continue;

					openWindows[i].Close(false);
				}
			}
			
			// Queued before the caller's callback, so switchingToEnvironmentScene is cleared
			// before caller code runs; the check keeps a newer pending request from being cleared.
			AddSceneLoadCallback(newScene, () => {
				if (switchingToEnvironmentScene == newScene) {
					switchingToEnvironmentScene = null;
				}
			});
			if (callback != null) {
				AddSceneLoadCallback(newScene, callback);
			}
			
			switchingToEnvironmentScene = newScene;

			Debug.Log("Load environment scene " + newScene.ScenePath);
			// The load is not awaited here; completion arrives through OnSceneLoaded.
			SceneManager.LoadSceneAsync(newScene.ScenePath, LoadSceneMode.Additive);
		}

		#endregion
		#region Private API

		/// <summary>
		/// Clears current at once, so a later switch to the same scene is not rejected as a no-op.
		/// Pool members under the scene's roots, inactive ones included, are despawned before the
		/// asynchronous unload starts. The optional callback runs later from OnSceneUnloaded.
		/// </summary>
		private void UnloadScene(EnvironmentScene environmentScene, Action callback = null)
		{
			if (environmentScene == currentEnvironmentScene) {
				currentEnvironmentScene = null;
			}
			if (callback != null) {
				AddSceneUnloadCallback(environmentScene, callback);
			}

			environmentScene.Scene.GetRootGameObjects(rootGameObjectsCache);
			for (int i = 0; i < rootGameObjectsCache.Count; i++) {
				GameObject rootGameObject = rootGameObjectsCache[i];
				rootGameObject.GetComponentsInChildren(true, poolMemberCache);
				for (int j = 0; j < poolMemberCache.Count; j++) {
					PoolMember poolMember = poolMemberCache[j];
					if (poolMember.gameObject.scene == environmentScene.Scene) {
						poolMember.Despawn();
					}
				}
				poolMemberCache.Clear();
			}
			
			SceneManager.UnloadSceneAsync(environmentScene.Scene);

			rootGameObjectsCache.Clear();
		}

		/// <summary>
		/// Null callbacks are logged and dropped; the list for an entry is created on first use and
		/// kept, emptied, after it runs.
		/// </summary>
		private void AddSceneLoadCallback(EnvironmentScene newScene, Action callback) {
			if (callback == null) {
				Debug.LogError("Can't add a null callback " + newScene.Name, newScene);
				return;
			}
			if (onSceneLoadCallbacks.TryGetValue(newScene, out List<Action> callbackList) == false) {
				callbackList = new List<Action>();
				onSceneLoadCallbacks[newScene] = callbackList;
			}
			callbackList.Add(callback);
		}

		private void AddSceneUnloadCallback(EnvironmentScene newScene, Action callback) {
			if (callback == null) {
				Debug.LogError("Can't add a NULL callback" + newScene.Name, newScene);
				return;
			}
			if (onSceneUnloadCallbacks.TryGetValue(newScene, out List<Action> callbackList) == false) {
				callbackList = new List<Action>();
				onSceneUnloadCallbacks[newScene] = callbackList;
			}
			callbackList.Add(callback);
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode loadSceneMode) {
			EnvironmentScene environmentScene = EnvironmentScenes.FindEnvironmentScene(scene);
			if (environmentScene == null) {
				return;
			}
			
			// Captured before the delay because the queued callback from SwitchEnvironment clears
			// switchingToEnvironmentScene inside the delayed block, before EndLoading is checked.
			bool isDesiredEnvironmentScene = environmentScene == switchingToEnvironmentScene;

			// Make sure for callbacks by waiting for 1 frame in case the scene is not fully set-up yet
			Routine.WaitForNumberOfFrames(1, () => {
				Debug.Log("Loaded environment scene: " + scene.name);
				currentEnvironmentScene = environmentScene;
				currentEnvironmentScene.DispatchOnLoadedEvent();
				onAfterSceneSwitchEvent.Dispatch();

				if (initialEnvironmentScene != null && environmentScene == initialEnvironmentScene && IsServiceReady == false) {
					ReportReady();
				}

				// Order may vary...!!
				if (onSceneLoadCallbacks.TryGetValue(environmentScene, out List<Action> callbackList)) {
					// Looping up to Count on each pass lets callbacks added during the loop run in
					// the same pass, before the list is cleared.
					for (int i = 0; i < callbackList.Count; i++) {
						callbackList[i]();
					}
					callbackList.Clear();
				}

				if (isDesiredEnvironmentScene) {
					EndLoading();
				}
			});
		}

		private void OnSceneUnloaded(Scene scene)
		{
			// Logs every unloaded scene, environment or not, before filtering.
			Debug.Log("Unloaded environment scene: " + scene.name);
			EnvironmentScene environmentScene = EnvironmentScenes.FindEnvironmentScene(scene);
			if (environmentScene == null) {
				return;
			}
			if (environmentScene.ScenePath == scene.path) {
				environmentScene.DispatchOnUnloadedEvent();
			}

			// Order may vary...!!
			if (onSceneUnloadCallbacks.TryGetValue(environmentScene, out List<Action> callbackList)) {
				for (int i = 0; i < callbackList.Count; i++) {
					callbackList[i]();
				}
				callbackList.Clear();
			}
		}

		/// <summary>
		/// Reports to both the service locator and the initializer only on the first call after the
		/// start sequence; every later call returns without effect.
		/// </summary>
		private void ReportReady() {
			if (completedStartSequence == false) {
				return;
			}

			if (IsServiceReady) {
				return;
			}

			IsServiceReady = true;

			ServiceLocator.Instance.ReportInstanceReady<EnvironmentService>(this);
			Initializer.ReportSystemReady(this);
		}

		#endregion

		#region Loading

		private void BeginLoading() {
			GameState.LoadingEnvironment.Activate(this);
		}

		private void EndLoading() {
			GameState.LoadingEnvironment.Deactivate(this);
		}
		
		#endregion

		/// <summary>
		/// The entry is captured first because UnloadScene nulls currentEnvironmentScene. That also
		/// lets the follow-up SwitchEnvironment pass its same-scene check and load the scene again
		/// once the unload callback fires.
		/// </summary>
		public void ReloadEnvironment()
		{
			EnvironmentScene scene = currentEnvironmentScene;
			UnloadScene(currentEnvironmentScene, () => {
				SwitchEnvironment(scene);
			});
		}

		/// <summary>
		/// Leaves no current environment, and raises neither the before-switch event nor the
		/// loading state.
		/// </summary>
		public void UnloadEnvironment() {
			UnloadScene(currentEnvironmentScene);
		}
	}
}
