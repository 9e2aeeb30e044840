/*
 * Describes one environment as a registry entry that holds a scene asset path and a minigame flag.
 * It also exposes lazily resolved named entries for the main, minigame and AR environment sets.
 * Each static accessor fetches its set from EnumRegistry and then its entry by key, caching both
 * in static fields. A null result is not cached, so the lookup is retried on the next read. The
 * environment service calls DispatchOnLoadedEvent and DispatchOnUnloadedEvent when the scene at
 * the stored path finishes loading or unloading, which notifies subscribers of OnLoadedEvent and
 * OnUnloadedEvent.
 */
using System;
using UnityEngine;

using UnityEngine.SceneManagement;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.Enums;

using Pelsara.Framework.Services;

using Pelsara.MTF.General;
using Pelsara.MTF.Audio;
using Pelsara.MTF.Initialization;
using Pelsara.MTF.Initialization.Scenes;
using UnityEngine.UI;
using TMPro;

namespace Pelsara.MTF.Environments
{
	[TweakableClass("General", TitleProperty = "Title")]
	public class EnvironmentScene : EnumItem
	{
		#region Fields

		private const string IN_FOLDER = "[MyTamagotchiForever]";

		/// <summary>
		/// Project-relative asset path of the scene. FindEnvironmentScene compares it verbatim with
		/// Scene.path, and the service passes it to SceneManager.LoadSceneAsync, so it must match
		/// Unity's path exactly.
		/// </summary>
		[SerializeField]
		[SceneSelect(BuildScenes = false, InFolder = IN_FOLDER)]
		private string scene;
		[SerializeField]
		private bool isMinigame;

		/// <summary>
		/// Cached main environment set; stays null until EnumRegistry returns a non-null set, and
		/// each read retries until then.
		/// </summary>
		private static EnvironmentScenes values ;

		private static EnvironmentScene tamatown;
		private static EnvironmentScene house;
		private static EnvironmentScene tamatownAR;
		private static EnvironmentScene levelMap;

		/// <summary>
		/// Same lazy two-step lookup as the outer class, over a separate set fetched under its own
		/// key with its own cache fields.
		/// </summary>
		public static class Minigames
		{
			private static EnvironmentScenes values ;

			private static EnvironmentScene matchThree ;
			private static EnvironmentScene planetHop ;
			private static EnvironmentScene pianoTiles ;
	
			public static EnvironmentScenes Values
			{
				get
				{
					if (values == null)
					{
						values = (EnvironmentScenes) EnumRegistry.GetEnum("5a3e01e1cff597d42bbdcf092d139039");
					}
					
					return values;
				}
			}
			
			public static EnvironmentScene MatchThree
			{
				get
				{
	          		// Values is read through the property so the set is fetched on demand; if it
	          		// is still null, the entry stays null and is looked up again on the next read.
	          		if (matchThree == null && Values != null)
	          		{
	          			matchThree = (EnvironmentScene) Values.GetEnumItem("cc9d2e5553cd0d84e9b31141be737630"); // RULE-ENUM-CHANGE
	          		}

	          		return  matchThree;
				}
			}
			public static EnvironmentScene PlanetHop
			{
				get
				{
	          		if (planetHop == null && Values != null)
	          		{
	          			planetHop = (EnvironmentScene) Values.GetEnumItem("fad6878d7bf06fc47a53f8a85a12d35f"); // RULE-ENUM-CHANGE
	          		}

	          		return  planetHop;
				}
			}
			public static EnvironmentScene PianoTiles
			{
				get
				{
	          		if (pianoTiles == null && Values != null)
	          		{
	          			pianoTiles = (EnvironmentScene) Values.GetEnumItem("bee8666aa1e5f2b4998bf2e88bab43a7"); // RULE-ENUM-CHANGE
	          		}

	          		return  pianoTiles;
				}
			}
		}
		/// <summary>
		/// Same lazy lookup pattern for the AR set; its cache fields are separate from those of the
		/// outer class and Minigames.
		/// </summary>
		public static class ARScenes
		{
			private static EnvironmentScenes values ;

			private static EnvironmentScene aRBallz ;
			private static EnvironmentScene aRKit ;
			private static EnvironmentScene aROcclusion ;
			private static EnvironmentScene aRShadows ;
			private static EnvironmentScene particlePainter ;
			private static EnvironmentScene aRAddRemoveAnchor ;
	
			public static EnvironmentScenes Values
			{
				get
				{
					if (values == null)
					{
						values = (EnvironmentScenes) EnumRegistry.GetEnum("0c00a366824c6f948a2d2b5737b18906");
					}
					
					return values;
				}
			}
			
			public static EnvironmentScene ARBallz
			{
				get
				{
	          		if (aRBallz == null && Values != null)
	          		{
	          			aRBallz = (EnvironmentScene) Values.GetEnumItem("6c5f334828b8f6548851731ef5aa64ec"); // RULE-ENUM-CHANGE
	          		}

	          		return  aRBallz;
				}
			}
			public static EnvironmentScene ARKit
			{
				get
				{
	          		if (aRKit == null && Values != null)
	          		{
	          			aRKit = (EnvironmentScene) Values.GetEnumItem("a1a3120e1615c494ab4a0a8a9cedb697"); // RULE-ENUM-CHANGE
	          		}

	          		return  aRKit;
				}
			}
			public static EnvironmentScene AROcclusion
			{
				get
				{
	          		if (aROcclusion == null && Values != null)
	          		{
	          			aROcclusion = (EnvironmentScene) Values.GetEnumItem("86b9aad17cf835f42b1394982e4574c3"); // RULE-ENUM-CHANGE
	          		}

	          		return  aROcclusion;
				}
			}
			public static EnvironmentScene ARShadows
			{
				get
				{
	          		if (aRShadows == null && Values != null)
	          		{
	          			aRShadows = (EnvironmentScene) Values.GetEnumItem("4fb8c1ffdbba9bd45bbf4918e68ec9a2"); // RULE-ENUM-CHANGE
	          		}

	          		return  aRShadows;
				}
			}
			public static EnvironmentScene ParticlePainter
			{
				get
				{
	          		if (particlePainter == null && Values != null)
	          		{
	          			particlePainter = (EnvironmentScene) Values.GetEnumItem("34661eb9cc9e0d5419ca52f9e5058916"); // RULE-ENUM-CHANGE
	          		}

	          		return  particlePainter;
				}
			}
			public static EnvironmentScene ARAddRemoveAnchor
			{
				get
				{
	          		if (aRAddRemoveAnchor == null && Values != null)
	          		{
	          			aRAddRemoveAnchor = (EnvironmentScene) Values.GetEnumItem("06fbfec3410ad6c4995d85fbae237940"); // RULE-ENUM-CHANGE
	          		}

	          		return  aRAddRemoveAnchor;
				}
			}
		}
		/// <summary>
		/// Subscribers are never cleared here, so they stay attached across every later load and
		/// unload of this scene until removed.
		/// </summary>
		private Events.Event onLoadedEvent  = new Events.Event();
		private Events.Event onUnloadedEvent  = new Events.Event();

		#endregion
		#region Properties

		public bool IsMinigame
		{
			get { return isMinigame; }
		}

		/// <summary>
		/// Adding a handler while the scene is already loaded also invokes that new handler at
		/// once, so a late subscriber is not left waiting for a load that already happened;
		/// handlers added earlier are not re-invoked.
		/// </summary>
		public event Action OnLoadedEvent
		{
			add
			{
				onLoadedEvent += value;

				if (Scene.isLoaded)
				{
					value();
				}
			}
			remove => onLoadedEvent -= value;
		}

		public event Action OnUnloadedEvent
		{
			add => onUnloadedEvent += value;
			remove => onUnloadedEvent -= value;
		}

		/// <summary>
		/// Resolved against the currently loaded scenes on every read; when the scene is not
		/// loaded, Unity returns a Scene whose IsValid() and isLoaded are false.
		/// </summary>
		public Scene Scene => SceneManager.GetSceneByPath(scene);

		/// <summary>
		/// Read by name through TitleProperty on the class attribute to label this entry in the
		/// tweak panel.
		/// </summary>
		string Title { get { return "EnvironmentScene: " + Name; } }

		public string ScenePath { get { return scene; } }

		/// <summary>
		/// True only after the service's one-frame-delayed load handler has made this entry
		/// current, not merely once Unity has loaded the scene.
		/// </summary>
		public bool IsActive => Pelsara.Framework.Services.Services.EnvironmentService.CurrentEnvironmentScene == this;

		#endregion

		/// <summary>
		/// Goes through the service, so the usual unload, window closing and loading state apply to
		/// a switch made from the tweak panel.
		/// </summary>
		[TweakAction(DoAfterAction = DoAfterAction.Close)]
		void SwitchTo()
		{
			Pelsara.Framework.Services.Services.EnvironmentService.SwitchEnvironment(this);
		}

		/// <summary>
		/// Called by the service one frame after Unity reports the load, just before its own
		/// after-switch event.
		/// </summary>
		public void DispatchOnLoadedEvent()
		{
			onLoadedEvent.Dispatch();
		}

		public void DispatchOnUnloadedEvent()
		{
			onUnloadedEvent.Dispatch();
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}

		/// <summary>
		/// Main environment set; a wrong key that returns another type makes the cast throw, while
		/// a null result is simply retried next read.
		/// </summary>
		public static EnvironmentScenes Values
		{
			get
			{
				if (values == null)
				{
					values = (EnvironmentScenes) EnumRegistry.GetEnum("0bb6f6f99c2f26a44b827d2053fbd753");
				}
				
				return values;
			}
		}
		
		public static EnvironmentScene Tamatown
		{
			get
			{
          		if (tamatown == null && Values != null)
          		{
          			tamatown = (EnvironmentScene) Values.GetEnumItem("d552f4246e020ef4ab00baf05330da60"); // RULE-ENUM-CHANGE
          		}

          		return  tamatown;
			}
		}
		/// <summary>
		/// The service uses this entry as the default initial environment when no start window
		/// names one.
		/// </summary>
		public static EnvironmentScene House
		{
			get
			{
          		if (house == null && Values != null)
          		{
          			house = (EnvironmentScene) Values.GetEnumItem("fd2a542fba7bb13459fa7b0edb8483b7"); // RULE-ENUM-CHANGE
          		}

          		return  house;
			}
		}
		public static EnvironmentScene TamatownAR
		{
			get
			{
          		if (tamatownAR == null && Values != null)
          		{
          			tamatownAR = (EnvironmentScene) Values.GetEnumItem("4f719d2501aaefc45a34e2b7bd27c9a8"); // RULE-ENUM-CHANGE
          		}

          		return  tamatownAR;
			}
		}
		public static EnvironmentScene LevelMap
		{
			get
			{
          		if (levelMap == null && Values != null)
          		{
          			levelMap = (EnvironmentScene) Values.GetEnumItem("2131e6ac0a4d3b541ba8fd261824e9df"); // RULE-ENUM-CHANGE
          		}

          		return  levelMap;
			}
		}
	}
}
