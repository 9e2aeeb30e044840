using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Localizations;
using Pelsara.MTF.CareerPaths;
using Pelsara.MTF.Environments;
using UnityEngine;

namespace Pelsara.MTF.Memories
{
	/// <summary>
	/// Moment of a career: the photo taken at the end of the Tamatown welcome ceremony of a pet that
	/// followed that career.
	/// </summary>
	public class CareerMemorableMoment : MemorableMoment
	{
		[SerializeField]
		private CareerPath careerPath;

		public override EnvironmentScene Scene
		{
			get { return EnvironmentScene.Tamatown; }
		}

		/// <summary>
		/// The career's picture stands in for the photo until it is taken.
		/// </summary>
		public override ILoadableTexture IncompleteTexture
		{
			get { return careerPath.GUITexture; }
		}

		public override string NotDiscoveredDescription
		{
			get { return LocalizationKeys.OnboardingCareerCompleteObjectives.FormatLocalized(careerPath.DisplayName); }
		}

		/// <summary>
		/// Whether this is the moment of the given career.
		/// </summary>
		public bool IsValid(CareerPath currentCareerPath)
		{
			return careerPath == currentCareerPath;
		}

		protected override void OnValidate()
		{
			base.OnValidate();

			if (careerPath == null)
			{
				Debug.LogError("No career path set for career memorable moment", this);
			}
		}
	}
}
