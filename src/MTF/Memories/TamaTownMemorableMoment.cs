/*
 * Memorable moment that takes place in the town at a placed town item, with a main tamagotchi and
 * a list of friends. CanBeActive decides whether the moment may run. SetupSequence activates the
 * location's environment button, adding a particle for undiscovered moments, then instantiates the
 * sequence prefab and sets it up on the town item's visual. HideSequence undoes this setup.
 * Trigger, HideTamasToPoofAppear and PoofAppearTamas forward to the sequence controller when one
 * exists.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.Services;
using Pelsara.Localizations;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Environments.Buttons;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Town;
using Pelsara.MTF.Player;
using Pelsara.MTF.Tools;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.MTF.Memories
{
	public class TamaTownMemorableMoment : MemorableMoment
	{
		[SerializeField]
		protected List<TamagotchiID> friendIDs;
		
		[SerializeField]
		private TownItem townItem;

		[SerializeField]
		private GameObject sequencePrefab;

		/// <summary>
		/// Runtime-only state: the involved IDs are a cache built on first use, and the controller
		/// and particle exist only while the sequence is set up.
		/// </summary>
		[NonSerialized]
		private List<TamagotchiID> involvedTamagotchiIDs;
		[NonSerialized]
		private MemorableMomentSequenceController sequenceController;
		[NonSerialized]
		private GameObject spawnedParticlePrefab;

		public List<TamagotchiID> FriendIDs
		{
			get { return friendIDs; }
		}

		public TownItem TownItem
		{
			get { return townItem; }
		}

		public override EnvironmentScene Scene
		{
			get { return EnvironmentScene.Tamatown; }
		}
		
		public override ILoadableTexture IncompleteTexture
		{
			get { return townItem.GUITexture; }
		}
		
		public override string NotDiscoveredDescription
		{
			get { return LocalizationKeys.EvolutionTreePlaceItemToGetMoment.FormatLocalized(townItem.DisplayName); }
		}
		
		/// <summary>
		/// Built on first access as the main ID followed by friendIDs; for example, main A with
		/// friends B and C gives [A, B, C]. Later edits to friendIDs are not picked up.
		/// </summary>
		public List<TamagotchiID> InvolvedTamagotchiIDs
		{
			get
			{
				if (involvedTamagotchiIDs == null)
				{
					involvedTamagotchiIDs = new List<TamagotchiID>();
					involvedTamagotchiIDs.Add(tamagotchiID);
					involvedTamagotchiIDs.AddRange(friendIDs);
				}

				return involvedTamagotchiIDs;
			}
		}
		
		public override bool IsTamagotchiInvolved(TamagotchiID tamagotchiID)
		{
			return InvolvedTamagotchiIDs.Contains(tamagotchiID);
		}

		public EnvironmentButton EnvironmentButton
		{
			get { return memorableMomentLocationID.Location.EnvironmentButton; }
		}

		/// <summary>
		/// The checks in order: the development setting, the active scene, item placement, and no
		/// other moment holding the item. A moment that is already active skips the tamagotchi
		/// checks and stays allowed until its data's end time.
		/// </summary>
		public bool CanBeActive
		{
			get
			{
				if (DevelopmentSettings.DisableAllMemorableMoments)
				{
					return false;
				}
				
				//Check if moment is in current scene
				if (!Scene.IsActive)
				{
					return false;
				}
				
				
				// Check if item is placed
				if (!PlayerData.TownItemPlacement.HasPlacedItem(townItem))
				{
					return false;
				}
				
				
				// Check if another memorable moment is using the item
				TamaTownMemorableMoment occupyingMoment = townItem.CurrentMemorableMoment;
				if (occupyingMoment != null && occupyingMoment != this)
				{
					return false;
				}

				if (IsActive)
				{
					return Data.EndTime > DateTime.UtcNow;
				}
				
				
				// Check if all Tamagotchis and friends are unlocked
				for (int i = 0; i < InvolvedTamagotchiIDs.Count; i++)
				{
					TamagotchiID currentTamagotchi = InvolvedTamagotchiIDs[i];
					
					if (currentTamagotchi == ActiveTamagotchi.Instance.TamagotchiID &&
					    IsComplete)
					{
						return false;
					}

					if (currentTamagotchi.IsLocked || currentTamagotchi.IsHoldingGift)
					{
						return false;
					}
					
					
					MemorableMoment occupyingMomentForTama = currentTamagotchi.CurrentMemorableMoment;
					if (occupyingMomentForTama != null && occupyingMomentForTama != this)
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// The button and particle are set up only when the button exists and is inactive; the
		/// button's callback passes this moment to the caller.
		/// </summary>
		protected override void SetupSequence(Action<MemorableMoment> callback)
		{
			if (EnvironmentButton != null && !EnvironmentButton.IsActive)
			{
				EnvironmentButton.Activate(this, () => callback(this));
				
				if (!IsComplete)
				{
					SpawnNewMomentParticle();
				}
			}
			
			// Setup is refused while a controller exists; HideSequence clears it.
			if (sequenceController != null)
			{
				Debug.LogError("Sequence for moment " + name + " is being set up twice!");
				return;
			}
			
			GameObject sequenceGO = UnityEngine.Object.Instantiate(sequencePrefab);
			sequenceController = sequenceGO.GetComponent<MemorableMomentSequenceController>();

			if (sequenceController == null)
			{
				Debug.LogErrorFormat(sequencePrefab, "Missing {0} component on the sequence prefab", typeof(MemorableMomentSequenceController).Name);
			}
			
			
			
			// The town item's live visual instance is passed so the controller can hide it and
			// take its position and rotation.
			GameObject townItemAppearance = townItem.TownLocationID.TownItemVisual.TownItemInstance;
			sequenceController.Setup(
				new MemorableMomentSequenceController.SetupData(this, townItemAppearance)
				);
			
			sequenceController.Play();
		}
		
		private void SpawnNewMomentParticle()
		{
			if (memorableMomentLocationID.Location.HasCustomParticleTransform())
			{
				spawnedParticlePrefab = SimplePool.Spawn(Services.TamatownMemorableMomentService.NewMomentParticlePrefab, memorableMomentLocationID.Location.CustomParticleTransform);
			}
			else
			{
				spawnedParticlePrefab = SimplePool.Spawn(Services.TamatownMemorableMomentService.NewMomentParticlePrefab, EnvironmentButton.transform);
				// Without a custom anchor, the particle is moved down from the button's origin by
				// the collider's y extent; for example, an extent of 0.5 gives a local y of -0.5.
				spawnedParticlePrefab.transform.localPosition = Vector3.down * EnvironmentButton.ColliderExtents.y;
			}
		}
		
		/// <summary>
		/// Deactivates the button first, then re-shows the town item hidden by Setup and destroys
		/// the controller. A second call logs an error after the button step.
		/// </summary>
		protected override void HideSequence()
		{
			DisableEnvironmentButton();
			
			if (sequenceController == null)
			{
				Debug.LogError("Sequence for moment " + name + " is being hidden twice!");
				return;
			}
			
			GameObject townItemAppearance = townItem.TownLocationID.TownItemVisual.TownItemInstance;
			townItemAppearance.SetActive(true);
			sequenceController.ClearAndDestroy();
			sequenceController = null;
		}

		/// <summary>
		/// Removes the button and its particle and switches off the new-moment glow on the
		/// sequence.
		/// </summary>
		public void Trigger()
		{
			DisableEnvironmentButton();
			
			if (sequenceController != null)
			{
				sequenceController.OnMomentTriggered();
			}
		}
		
		/// <summary>
		/// The particle is despawned only when the button is active, because it is spawned only
		/// when the button is activated.
		/// </summary>
		private void DisableEnvironmentButton()
		{
			if (EnvironmentButton != null && EnvironmentButton.IsActive)
			{
				if (spawnedParticlePrefab != null)
				{
					SimplePool.Despawn(spawnedParticlePrefab);
					spawnedParticlePrefab = null;
				}
				
				EnvironmentButton.Deactivate(this);
			}
		}

		public void HideTamasToPoofAppear()
		{
			if (sequenceController != null) {
				sequenceController.HideTamasToPoofAppear();
			}
		}
		
		public void PoofAppearTamas()
		{
			if (sequenceController != null) {
				sequenceController.PoofAppearTamas();
			}
		}

		/// <summary>
		/// Logs an error for a missing town item or sequence prefab, since the setup code
		/// dereferences both.
		/// </summary>
		protected override void OnValidate()
		{
			base.OnValidate();
			
			if (townItem == null)
			{
				Debug.LogError("No town item set for tama town memorable moment", this);
			}

			if (sequencePrefab == null)
			{
				Debug.LogError("SequencePrefab not set for tama town memorable moment", this);
			}
		}
	}
}
