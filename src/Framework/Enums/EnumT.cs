/*
 * Presents one enum set's items as a read-only IList<T>, casting each entry of the base set's
 * items to T; every member that would change the list throws NotSupportedException. The static
 * Values gathers the items of every registered set of T through EnumRegistry.GetItems<T>, which
 * loads those sets on first use, and keeps that list for all later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pelsara.Framework.Enums
{
    /// <summary>
    /// An enum set of items of type T, read as a list. Sets are data, so the list is read-only.
    /// </summary>
    public abstract class Enum<T> : Enum, IList<T> where T : EnumItem
    {
        /// <summary>
        /// There is one cache per closed type T, and once it is filled, sets registered afterwards
        /// are not added to it.
        /// </summary>
        private static IList<T> values;

        /// <summary>
        /// Every item of type T, from all registered sets of T in registry order.
        /// </summary>
        public static IList<T> Values
        {
            get
            {
                if (values == null)
                {
                    values = EnumRegistry.GetItems<T>();
                }
                return values;
            }
        }

        public T this[int index]
        {
            get { return (T)items[index]; }
        }

        T IList<T>.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return true; }
        }

        int IList<T>.IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        bool ICollection<T>.Contains(T item)
        {
            return items.Contains(item);
        }

        /// <summary>
        /// Writes from arrayIndex on with no room check up front, so an array that is too short
        /// throws partway, after the earlier items were already copied.
        /// </summary>
        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < items.Count; i++)
            {
                array[arrayIndex + i] = (T)items[i];
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Reads items.Count again on each step and casts each entry to T only as the caller
            // moves on.
            for (int i = 0; i < items.Count; i++)
            {
                yield return (T)items[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }
    }
}
