// Stand-in for UnityEngine.Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer), MeshFilter and TextMesh: state only.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] sharedMaterialsValue = new Material[0];
        private bool instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        /// <summary>
        /// sortingLayerName and sortingLayerID are stored apart, so setting one leaves the other as
        /// it was. In Unity both name the same layer and change together.
        /// </summary>
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }

        /// <summary>
        /// True whenever the renderer is enabled and its object is active, whereas Unity's
        /// isVisible asks whether any camera sees it.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;

        // World box of the object: the mesh's bounds when there is one, else a unit box, through the transform.
        public virtual Bounds bounds => WorldBounds(transform, LocalBounds());

        internal virtual Bounds LocalBounds()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            return filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
        }

        internal static Bounds WorldBounds(Transform t, Bounds local)
        {
            Vector3 c = t.TransformPoint(local.center);
            var b = new Bounds(c, Vector3.zero);
            Vector3 e = local.extents;
            for (int i = 0; i < 8; i++)
            {
                b.Encapsulate(t.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            }
            return b;
        }

        public Material sharedMaterial
        {
            get { return sharedMaterialsValue.Length > 0 ? sharedMaterialsValue[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])sharedMaterialsValue.Clone(); }
            set
            {
                sharedMaterialsValue = (Material[])value.Clone();
                instanced = false;
            }
        }

        // Like the engine, the first access gives this renderer its own copies; a renderer without any gets a blank one.
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    if (sharedMaterialsValue.Length == 0)
                    {
                        sharedMaterialsValue = new[] { new Material((Shader)null) };
                    }
                    sharedMaterialsValue = sharedMaterialsValue.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                    instanced = true;
                }
                return (Material[])sharedMaterialsValue.Clone();
            }
            set { sharedMaterials = value; }
        }

        public Material material
        {
            get { return materials[0]; }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }

        internal override Bounds LocalBounds() => sharedMesh != null ? sharedMesh.bounds : base.LocalBounds();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;

        internal override Bounds LocalBounds() => sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            // Gives the shared mesh itself, so edits reach every user of that mesh, whereas
            // Unity's mesh getter first gives this filter its own copy.
            get { return sharedMesh ?? (sharedMesh = new Mesh()); }
            set { sharedMesh = value; }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }
}
