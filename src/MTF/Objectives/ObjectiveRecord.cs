/*
 * Sheet-loaded description of one objective: its type, an optional enum parameter and an optional
 * count. Each typed property views the single parameter through an as cast, so it returns null
 * unless the parameter is of that type. CreateInstance builds the objective for the record's type,
 * initializes it, then tags it with its source.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.Sheets;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Items.Town;
using System;
using UnityEngine;

namespace Pelsara.MTF.Objectives
{
	[SharedColumnSet]
	[Serializable]
	public class ObjectiveRecord
	{
		[SerializeField, Column(Name = "ObjectiveType")]
		private ObjectiveType challengeObjectiveType;
		[SerializeField, Column(Name = "ObjectiveParameter", Optional = true), AllowedEnumTypes(typeof(CostumeItem), typeof(FoodCategory), typeof(FoodItem), typeof(TownItem), typeof(MinigameAction))]
		private EnumItem objectiveParameter;
		[SerializeField, Column(Name = "ObjectiveRequiredCount", Optional = true)]
		private int count;

		public ObjectiveType ChallengeObjectiveType
		{
			get { return challengeObjectiveType; }
		}

		public int Count
		{
			get { return count; }
		}

		public CostumeItem CostumeItem
		{
			get { return objectiveParameter as CostumeItem; }
		}

		public FoodCategory FoodCategory
		{
			get { return objectiveParameter as FoodCategory; }
		}

		public FoodItem FoodItem
		{
			get { return objectiveParameter as FoodItem; }
		}

		public TownItem TownItem
		{
			get { return objectiveParameter as TownItem; }
		}

		public MinigameAction MinigameAction
		{
			get { return objectiveParameter as MinigameAction; }
		}

		public Objective CreateInstance(ObjectiveSource objectiveSource)
		{
			// ObjectiveTypeUtility picks the concrete class from challengeObjectiveType and passes
			// this record to its constructor.
			Objective objective = ObjectiveTypeUtility.CreateInstance(challengeObjectiveType, this);
			objective.Initialize();
			objective.SetObjectiveSource(objectiveSource);
			return objective;
		}
	}
}
