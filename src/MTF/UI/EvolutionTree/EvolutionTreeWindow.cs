/*
 * Builds three evolution tree categories once, at initialization: babies and toddlers together
 * under one localized heading, then teen, then adult. The phase list is filled from those
 * categories on every show and cleared on every hide.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.Localizations;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.UI.Generic;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI.EvolutionTree
{
	public class EvolutionTreeWindow : SingletonWindow<EvolutionTreeWindow>, IOnWindowShow, IOnWindowHide
	{
		[SerializeField]
		private EvolutionTreePhaseGUIs evolutionTreePhaseGUIs;

		private List<EvolutionTreeCategory> categories;

		protected override void OnWindowInitialized()
		{
			base.OnWindowInitialized();

			// The combined heading is localized here only once, so later shows reuse that text.
			EvolutionTreeCategory categoryOne = new EvolutionTreeCategory(LocalizationKeys.EvolutionCategoryBabyAndToddlers.Localized,
				EvolutionPhaseID.Baby, EvolutionPhaseID.Toddler);
			EvolutionTreeCategory categoryTwo = new EvolutionTreeCategory(EvolutionPhaseID.Teen);
			EvolutionTreeCategory categoryThree = new EvolutionTreeCategory(EvolutionPhaseID.Adult);

			categories = new List<EvolutionTreeCategory>()
			{
				categoryOne,
				categoryTwo,
				categoryThree
			};
		}

		void IOnWindowShow.OnWindowShow()
		{
			// Categories are built only once, but the GUIs are rebuilt on every show, which lets
			// the cells pick up changed lock states.
			evolutionTreePhaseGUIs.Populate(categories, true);
		}

		void IOnWindowHide.OnWindowHide()
		{
			evolutionTreePhaseGUIs.Clear();
		}
	}
}
