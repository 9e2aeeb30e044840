using System.Collections.Generic;

namespace Pelsara.MTF
{
    public static class ListExtensions
    {
        /// <summary>
        /// One of the items, picked at random.
        /// </summary>
        public static T Random<T>(this IList<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        /// <summary>
        /// Puts the items in a random order.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }

        /// <summary>
        /// The item after current, or the first one after the last item or when current is not in
        /// the list.
        /// </summary>
        public static T NextOrFirst<T>(this IList<T> list, T current)
        {
            int index = list.IndexOf(current);
            return list[index + 1 < list.Count ? index + 1 : 0];
        }

        /// <summary>
        /// The item before current, or the last one before the first item or when current is not in
        /// the list.
        /// </summary>
        public static T PreviousOrLast<T>(this IList<T> list, T current)
        {
            int index = list.IndexOf(current);
            return list[index > 0 ? index - 1 : list.Count - 1];
        }
    }
}
