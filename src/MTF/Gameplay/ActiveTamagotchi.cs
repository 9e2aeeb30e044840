/*
 * Holds the current pet's ID, costume, stats, evolution, droppings and career data as a singleton.
 * It loads this data from the save file under one key when created and writes it back when the app
 * pauses or quits. Several gameplay calls that change the pet or its costume announce the change
 * through the shared game events.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.TweakPanel;
using Pelsara.Framework.Utility;
using Pelsara.MTF.Entities;
using UnityEngine;
using System.Collections.Generic;
using Pelsara.MTF.Raygun;
using Pelsara.MTF.Gameplay.Stage;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Player;
using Pelsara.Framework.Services;
using Pelsara.MTF.General;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Poop;
using Pelsara.MTF.Gameplay.Statistics;
using UnityEngine.Serialization;

namespace Pelsara.MTF.Gameplay
{
	[TweakableClass("General")]
	[ServiceInterface]
	public class ActiveTamagotchi : Singleton<ActiveTamagotchi>, ITamagotchiWithCostume, IRaygunAddCustomData
	{
		private const string SAVE_KEY = "Tamagotchi";

		[SerializeField]
		private TamagotchiID tamagotchiID;

		[SerializeField]
		private Items.Costumes.CostumeItem wearingCostume;

		[SerializeField]
		private Stats stats = new Stats();

		[SerializeField, FormerlySerializedAs("evolution")]
		private EvolutionData evolutionData = new EvolutionData();

		[SerializeField]
		private DroppingsData droppingsData = new DroppingsData();

		[SerializeField]
		private CareerPathData careerPathData = new CareerPathData();

		public TamagotchiID TamagotchiID => tamagotchiID;
		public Stats Stats => stats;
		public EvolutionData Evolution => evolutionData;
		public DroppingsData Droppings => droppingsData;
		public Items.Costumes.CostumeItem CostumeItem => wearingCostume;

		protected override void OnCreated()
		{
			tamagotchiID = TamagotchiID.InitialTamagotchi;

			// A player who has finished the petting tutorial starts with reset stats; before that,
			// the stats are filled.
			if (Onboarding.TutorialID.Petting.IsComplete)
				stats.ResetAll();
			else
				stats.FillAll();

			wearingCostume = Items.Costumes.CostumeItem.None;

			// Defaults are assigned first, then an existing save is read into this same instance
			// through the ref local; with no save, a fresh career is started instead.
			ActiveTamagotchi player = this;
			if (SaveFile.HasKey(SAVE_KEY))
			{
				SaveFile.GetObject(SAVE_KEY, ref player);
				careerPathData.Initialize();
			}
			else
			{
				CreateNewPlayer();
			}
		
			// Saving is tied to the app lifecycle, so these subscriptions are what keep progress
			// between sessions.
			Framework.Core.ApplicationServices.OnApplicationPauseEvent += OnApplicationPause;
			Framework.Core.ApplicationServices.OnApplicationQuitEvent += OnApplicationQuit;
			
			TweakPanel.RegisterTweakableObject(evolutionData);
			TweakPanel.RegisterTweakableObject(droppingsData);
			TweakPanel.RegisterTweakableObject(stats);
		}
		
		private void CreateNewPlayer()
		{
			careerPathData.Initialize();
			careerPathData.StartCareerPath(CareerPath.MametchiPirate);
		}
		
		private void OnApplicationQuit()
		{		
			// Stats get their quit hook before the save, so whatever it changes is written too.
			Stats.OnBeforeQuit();
			
			SaveFile.SetObject(SAVE_KEY, this);
		}
		
		private void OnApplicationPause(bool paused)
		{
			// Saves only when going to the background, not on resume.
			if(paused)
			{
				SaveFile.SetObject(SAVE_KEY, this);
			}
		}

		public void SetNewTamagotchi(TamagotchiID tamagotchiID)
		{
			this.tamagotchiID = tamagotchiID;
			wearingCostume = Items.Costumes.CostumeItem.None;
		}

		public void StartNewTamagotchi()
		{
			SetNewTamagotchi(TamagotchiID.StarterTamagotchi);
			stats.ResetAll();
			evolutionData.Clear();
			// Dispatched after the reset, so listeners receive the starter ID and see cleared
			// stats.
			Events.Game.Tamagotchi.OnNewStarted.Dispatch(tamagotchiID);
		}

		[TweakableField]
		private Dictionary<TamagotchiID, float> EvoPoints => Evolution.TamagotchiEvolutionPoints;

		public void SendToTown()
		{
			// Dispatched before StartNewTamagotchi replaces the ID, so listeners get the pet being
			// sent away.
			Events.Game.Tamagotchi.OnSentToTown.Dispatch(tamagotchiID);
			StartNewTamagotchi();
		}

		public void SetCostume(Items.Costumes.CostumeItem to)
		{
			Items.Costumes.CostumeItem previous = wearingCostume;
			wearingCostume = to;
			Events.Game.Tamagotchi.OnActiveTamaCostumeChanged.Dispatch(previous, to);
		}

		public void SwitchTo(TamagotchiID tamagotchiID)
		{
			if (this.tamagotchiID == tamagotchiID) return;

			// If the careers window is open, it is closed first and the switch is retried once it
			// is hidden; the retry passes through the same ID check.
			if (Framework.UserInterface.WindowID.Careers.Window.State == Framework.UserInterface.WindowState.Shown)
				Framework.UserInterface.WindowID.Careers.Window.Close(false).WaitForHidden(() => SwitchTo(tamagotchiID));
			else
				evolutionData.EvolveTo(tamagotchiID);
		}

		#region Raygun
		void IRaygunAddCustomData.AddCustomData(Dictionary<string, string> customData)
		{
			// Crash reports carry the serialized save under the same key.
			customData.Add(SAVE_KEY, SaveFile.GetSerializedObject(this));
		}
		#endregion
	}
}
