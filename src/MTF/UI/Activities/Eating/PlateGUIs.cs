/*
 * Builds one PlateGUI per food plate in the eating area when its window is shown, and destroys
 * them when it is hidden. The hidden template is cloned as a sibling for each plate, in the area's
 * plate order, and the clones are kept in a list that the lookup methods search. An isPopulated
 * flag makes population happen once per show, and Clear resets that flag.
 */
using System.Collections.Generic;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Eating.Visuals;
using Pelsara.MTF.Gameplay.Food;
using Pelsara.MTF.General;
using UnityEngine;

namespace Pelsara.MTF.UI.Activities.Eating
{
    public class PlateGUIs : MonoBehaviour, IOnWindowInitialized, IOnWindowShow, IOnWindowHidden
    {
        [SerializeField] private PlateGUI template;

        private readonly List<PlateGUI> instances = new List<PlateGUI>();

        private bool isPopulated;

        public void OnWindowInitialized(Window window)
        {
            template.gameObject.SetActive(false);
        }

        public void OnWindowShow()
        {
            Populate();
        }

        private void Populate()
        {
            // Repeated calls between Clear calls reuse the existing clones, so GetPlateTransform
            // can populate on demand.
            if (isPopulated)
                return;

            Clear();

            for (int i = 0; i < SingletonBehaviour<Pelsara.Activities.Eating.EatingArea>.Instance.FoodPlates.Count; ++i)
            {
                Plate plate = SingletonBehaviour<Pelsara.Activities.Eating.EatingArea>.Instance.FoodPlates[i].plate;
                var instance = template.InstantiateAsSibling<PlateGUI>();
                instance.Initialize(plate);
                instances.Add(instance);
            }

            isPopulated = true;
        }

        private void Clear()
        {
            isPopulated = false;

            for (int i = 0; i < instances.Count; ++i)
            {
                var instance = instances[i];
                Destroy(instance.gameObject);
            }

            instances.Clear();
        }

        public void OnWindowHidden()
        {
            Clear();
        }

        public Transform GetCenterPlateTransform()
        {
            // Expects at least one clone. With up to four clones it picks the middle index (3
            // gives 1, 4 gives 2); with more than four it picks index 1.
            if (instances.Count <= 4)
            {
                return instances[instances.Count / 2].transform;
            }

            return instances[1].transform;
        }

        public Transform GetPlateTransform(FoodItem foodItem)
        {
            Populate();

            for (int i = 0; i < instances.Count; ++i)
            {
                var instance = instances[i];
                // Matches by reference and returns null when no plate holds the item.
                if (instance.FoodItem == foodItem)
                {
                    return instance.transform;
                }
            }

            return null;
        }
    }
}
