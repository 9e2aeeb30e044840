namespace Pelsara.MTF.General
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Items with weights: ChooseRandom picks one with a chance in proportion to its weight.
    /// </summary>
    public class RandomList<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly List<float> weights = new List<float>();
        private float totalWeight;

        public void Add(T item, float weight)
        {
            items.Add(item);
            weights.Add(weight);
            totalWeight += weight;
        }

        public void Clear()
        {
            items.Clear();
            weights.Clear();
            totalWeight = 0;
        }

        /// <summary>
        /// The default of T when the list is empty.
        /// </summary>
        public T ChooseRandom()
        {
            float pick = Random.Range(0f, totalWeight);
            for (int i = 0; i < items.Count; i++)
            {
                pick -= weights[i];
                if (pick < 0)
                {
                    return items[i];
                }
            }

            return items.Count > 0 ? items[items.Count - 1] : default(T);
        }
    }
}
