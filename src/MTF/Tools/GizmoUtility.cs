using UnityEngine;

namespace Pelsara.MTF.Tools
{
    /// <summary>
    /// Editor drawing helpers.
    /// </summary>
    public static class GizmoUtility
    {
        /// <summary>
        /// Draws the prefab's meshes as wires where it would stand under the transform, moved by
        /// the offset.
        /// </summary>
        public static void DrawPrefab(Transform transform, GameObject prefab, Color color, Vector3 offset = default(Vector3))
        {
            Gizmos.matrix = transform.localToWorldMatrix;
            Gizmos.color = color;
            foreach (MeshFilter meshFilter in prefab.GetComponentsInChildren<MeshFilter>())
            {
                Gizmos.DrawWireMesh(meshFilter.sharedMesh, offset + prefab.transform.InverseTransformPoint(meshFilter.transform.position));
            }
        }
    }
}
