/*
 * Lookup of pooled prefabs by enum-like key or index.
 */
using UnityEngine;
using System;

namespace Pelsara.Pooling
{
    public interface IPoolController
    {
        int Count { get; }
        /// <summary>
        /// The struct and IConvertible constraint admits enums and numeric types.
        /// </summary>
        GameObject GetPrefab<T>(T type) where T : struct, IConvertible;
        GameObject GetPrefab(int index);
    }
}
