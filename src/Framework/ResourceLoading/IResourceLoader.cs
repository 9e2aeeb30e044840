using UnityEngine;

namespace Pelsara.Framework.ResourceLoading
{
    /// <summary>
    /// Resources are keyed two ways: by load id for loading and lookup, and by Unity GUID. Check
    /// Contains first when an id may be missing.
    /// </summary>
    public interface IResourceLoader
    {
        int Count { get; }
        bool Contains(string loadId);

        /// <summary>
        /// Object here is UnityEngine.Object, because System is not imported in this file.
        /// </summary>
        Object GetInstance(string loadId);
        T GetInstance<T>(string loadId) where T : Object;

        /// <summary>
        /// Add IResourceReference.
        /// </summary>
        /// <param name="reference">IReferencable type.</param>
        void AddReference(IResourceReference reference);

        /// <summary>
        /// Remove IResourceReference of reference.
        /// </summary>
        /// <param name="reference">IReferencable type.</param>
        void RemoveReference(IResourceReference reference);

        /// <summary>
        /// Gets an IResourceReference type by its given load id.
        /// </summary>
        IResourceReference ReferenceByLoadId(string loadId);

        /// <summary>
        /// Gets an IResourceReference type by its Unity GUID.
        /// </summary>
        IResourceReference ReferencyByGUID(string guid);
    }
}
