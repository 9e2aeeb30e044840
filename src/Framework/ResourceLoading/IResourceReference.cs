using UnityEngine;

namespace Pelsara.Framework.ResourceLoading
{
    /// <summary>
    /// Object here is UnityEngine.Object. A reference is found through either UnityGUID or LoadID.
    /// By its summary, CreateInstance can return null when there is no instance.
    /// </summary>
    public interface IResourceReference 
    {
        /// <summary>
        /// Unique Unity GUID for your asset.
        /// </summary>
        string UnityGUID { get; }

        /// <summary>
        /// Unique load id that is used by the ResourceLoader to Load the asset.
        /// </summary>
        string LoadID { get; }

        /// <summary>
        /// Update reference to a new Object instance.
        /// </summary>
        void UpdateReference(Object target);

        /// <summary>
        /// Return an instance of game object if there is one.
        /// </summary>
        Object CreateInstance();
    }
}
