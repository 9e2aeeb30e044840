using System.Collections.Generic;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Onboarding
{
	//asset
	[CreateAssetMenu(
		menuName = "Database/TutorialIDs",
		fileName = nameof(TutorialIDs)
	)]
	public class TutorialIDs : Enum<TutorialID>
	{
		/// <summary>
		/// One entry a tutorial for crash reports: complete, active or not yet.
		/// </summary>
		public static void AddCustomData(Dictionary<string, string> customData)
		{
			for (int i = 0; i < TutorialID.Values.Count; i++)
			{
				TutorialID tutorial = TutorialID.Values[i];
				customData.Add("Tutorial." + tutorial.Name, tutorial.IsComplete ? "Complete" : tutorial.IsActive ? "Active" : "Incomplete");
			}
		}
	}
}
