/*
 * Holds one evolution phase as an enum-style asset item: a localized display name, a sequence
 * prefab and a link to the next phase, with its required time read from a sheet record keyed by
 * this item. Static properties find the phase registry and the named phases lazily by fixed keys
 * and cache them once found. The Tamagotchis in a phase are found by scanning every TamagotchiID
 * value and comparing its phase with this item.
 */
namespace Pelsara.MTF.Gameplay.Evolution
{
	using Framework.Enums;
	using Localizations;
	using MTF.Sheets;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class EvolutionPhaseID : EnumItem
	{
		[SerializeField]
		[LocalizationKey]
		string displayNameKey;

		public string DisplayName
		{
			get
			{
				return displayNameKey.Localize();
			}
		}

		[SerializeField]
		GameObject evolutionSequencePrefab;

		public GameObject EvolutionSequencePrefab
		{
			get
			{
				return evolutionSequencePrefab;
			}
		}

		[NonSerialized]
		EvolutionPhasesRecord record;
		/// <summary>
		/// The first read caches the sheet record, but while SheetDownloader.HasDownloadedSheets is
		/// true every read looks it up again, so newly downloaded sheet data replaces the cached
		/// record.
		/// </summary>
		EvolutionPhasesRecord Record
		{
			get
			{
				if (record == null || SheetDownloader.HasDownloadedSheets)
					record = EvolutionPhasesSheet.Instance[this];

				return record;
			}
		}

		[SerializeField]
		EvolutionPhaseID nextEvolutionPhaseID;

		public EvolutionPhaseID NextEvolutionPhaseID
		{
			get
			{
				return nextEvolutionPhaseID;
			}
		}

		public bool IsEgg
		{
			get
			{
				// Compares with the lazily found Egg item; if the registry can't be found, Egg is
				// null and this is false.
				return this == Egg;
			}
		}

		public TimeSpan TimeSpanRequired
		{
			get
			{
				// The record's hour count becomes a TimeSpan, for example 2.5 hours gives 2 hours
				// 30 minutes.
				return TimeSpan.FromHours((double)Record.TimeRequiredInHours);
			}
		}

		public TamagotchiID DefaultEvolutionTarget
		{
			get
			{
				return EvolutionPhasesSheet.GetDefaultEvolution(this);
			}
		}

		/// <summary>
		/// Builds a new list on each call by a linear scan over all TamagotchiID values; a phase
		/// nobody belongs to gives an empty list.
		/// </summary>
		public List<TamagotchiID> GetTamagotchiInPhase()
		{
			List<TamagotchiID> tamagotchis = new List<TamagotchiID>();

			for (int i = 0; i < Enum<TamagotchiID>.Values.Count; i++)
			{
				if (Enum<TamagotchiID>.Values[i].EvolutionPhaseID == this)
					tamagotchis.Add(Enum<TamagotchiID>.Values[i]);
			}

			return tamagotchis;
		}

		static EvolutionPhaseIDs values;
		public static EvolutionPhaseIDs Values
		{
			get
			{
				if (values == null)
					values = (EvolutionPhaseIDs)EnumRegistry.GetEnum("9e7c50c8bbdae444db6bb6837bf8dff2");

				return values;
			}
		}

		static EvolutionPhaseID egg;
		public static EvolutionPhaseID Egg
		{
			get
			{
				// The item is cached only once it is found; while Values is null this returns null
				// and the next read tries again.
				if (egg == null && Values != null)
					egg = (EvolutionPhaseID)Values.GetEnumItem("f05988dbb604ade43b8c33b487b725c8");

				return egg;
			}
		}

		static EvolutionPhaseID baby;
		public static EvolutionPhaseID Baby
		{
			get
			{
				if (baby == null && Values != null)
					baby = (EvolutionPhaseID)Values.GetEnumItem("9920f43061cbe9049a04deb6dd33e0f9");

				return baby;
			}
		}

		static EvolutionPhaseID toddler;
		public static EvolutionPhaseID Toddler
		{
			get
			{
				if (toddler == null && Values != null)
					toddler = (EvolutionPhaseID)Values.GetEnumItem("157d861fda988ff46b3c85687c51f60e");

				return toddler;
			}
		}

		static EvolutionPhaseID teen;
		public static EvolutionPhaseID Teen
		{
			get
			{
				if (teen == null && Values != null)
					teen = (EvolutionPhaseID)Values.GetEnumItem("007ff94dfbbee4046bc2b49fa6de551a");

				return teen;
			}
		}

		static EvolutionPhaseID adult;
		public static EvolutionPhaseID Adult
		{
			get
			{
				if (adult == null && Values != null)
					adult = (EvolutionPhaseID)Values.GetEnumItem("57e35c3a5b0681e41af18486feb845df");

				return adult;
			}
		}
	}
}
