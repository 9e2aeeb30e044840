using UnityEngine;

namespace Pelsara.MTF.Visuals
{
    /// <summary>
    /// The puff of smoke a pet appears or vanishes in. The effect prefab is loaded from Resources
    /// and removes itself once it has played.
    /// </summary>
    public static class Poof
    {
        private const string PREFAB_PATH = "Effects/Poof";
        private const float LIFETIME = 2f;

        /// <summary>
        /// Plays the effect at the target, offset in its local space; without the effect prefab
        /// nothing shows.
        /// </summary>
        public static void SpawnOn(Transform target, Vector3 localOffset)
        {
            GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH);
            if (prefab == null)
            {
                return;
            }

            GameObject poof = Object.Instantiate(prefab, target.TransformPoint(localOffset), Quaternion.identity);
            Object.Destroy(poof, LIFETIME);
        }
    }
}
