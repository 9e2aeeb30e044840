/*
 * Sends a tutorial analytics event for one FTUE step, using the chosen step name and completion.
 * In the editor, the step number, level and UI type are copied from the FTUE sheet record whose
 * step name matches.
 */
using System;
using Pelsara.Framework.Attributes;
using Pelsara.MTF.Analytics.Sheets;
using Pelsara.MTF.Sheets;
using UnityEngine;

namespace Pelsara.MTF.Analytics
{
	public class TutorialAnalyticsBehaviour : AnalyticsBehaviourBase
	{
		[SerializeField, ReadOnly]
		int stepNumber;

		[SerializeField, ReadOnly]
		AnalyticsFTUEStepLevel stepLevel;

		[SerializeField]
		AnalyticsFTUEStepName stepName;

		[SerializeField, ReadOnly]
		TutorialEvent.UIType uiType;

		[SerializeField]
		float completion = 1f;

		protected override string EventName
		{
			get { return "tutorial"; }
		}

		protected override void SendEvent()
		{
			TutorialEvent.Send(this.stepNumber, this.stepLevel, this.stepName, this.completion, this.uiType);
		}

		void OnValidate()
		{
			var instance = AnalyticsFTUESheet.Instance;

			if(instance == null) { return; }

			for (int i = 0; i < instance.Count; i++)
			{
				var record = instance[i];

				if(record.StepName == stepName.ToString())
				{
					// Enum.Parse throws if the sheet text names no enum member; if several records
					// match, the last one wins.
					stepLevel = (AnalyticsFTUEStepLevel)Enum.Parse(typeof(AnalyticsFTUEStepLevel), record.StepLevel);
					stepNumber = record.StepNumber;
					uiType = (TutorialEvent.UIType)Enum.Parse(typeof(TutorialEvent.UIType), record.UiType);
				}
			}
		}
	}
}
