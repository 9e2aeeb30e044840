using System.Collections.Generic;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Debug panel front. This build has no panel to show, so it is never open; registered
    /// objects are only kept until they are unregistered.
    /// </summary>
    public static class TweakPanel
    {
        private static readonly List<object> tweakableObjects = new List<object>();

        public static bool BuildHasTweakPanel
        {
            get { return false; }
        }

        public static bool IsOpen
        {
            get { return false; }
        }

        public static void RegisterTweakableObject(object instance)
        {
            tweakableObjects.Add(instance);
        }

        public static void UnregisterTweakableObject(object instance)
        {
            tweakableObjects.Remove(instance);
        }
    }
}
