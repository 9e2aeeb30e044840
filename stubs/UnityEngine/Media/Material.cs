// Stand-in for UnityEngine.Material, Shader and Mesh (property bags and geometry as state).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        private static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, float> globalFloats = new Dictionary<string, float>();

        public static void SetGlobalFloat(string name, float value) => globalFloats[name] = value;

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
            {
                ids[name] = id = ids.Count + 1;
            }
            return id;
        }

        // Every shader name is known: the same Shader object comes back for the same name.
        public static Shader Find(string name)
        {
            // Unity's Shader.Find returns null for a name it cannot find; here a new Shader is
            // made and cached instead.
            if (!found.TryGetValue(name, out Shader shader) || shader == null)
            {
                found[name] = shader = new Shader { name = name };
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            properties = new Dictionary<int, object>(source.properties);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        // A property is known once it has been set (no shader source to read it from).
        public bool HasProperty(string name) => HasProperty(Shader.PropertyToID(name));
        public bool HasProperty(int nameID) => properties.ContainsKey(nameID);

        private T Get<T>(int id, T fallback) => properties.TryGetValue(id, out object v) ? (T)v : fallback;

        public void SetFloat(string name, float value) => properties[Shader.PropertyToID(name)] = value;
        public void SetFloat(int nameID, float value) => properties[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => Get(nameID, 0f);

        public void SetInt(string name, int value) => SetFloat(name, value);
        public void SetInt(int nameID, int value) => SetFloat(nameID, value);
        public int GetInt(string name) => (int)GetFloat(name);
        public int GetInt(int nameID) => (int)GetFloat(nameID);

        public void SetColor(string name, Color value) => properties[Shader.PropertyToID(name)] = value;
        public void SetColor(int nameID, Color value) => properties[nameID] = value;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => Get(nameID, Color.white);

        public void SetVector(string name, Vector4 value) => properties[Shader.PropertyToID(name)] = value;
        public void SetVector(int nameID, Vector4 value) => properties[nameID] = value;
        public Vector4 GetVector(string name) => GetVector(Shader.PropertyToID(name));
        public Vector4 GetVector(int nameID) => Get(nameID, default(Vector4));

        public void SetTexture(string name, Texture value) => properties[Shader.PropertyToID(name)] = value;
        public void SetTexture(int nameID, Texture value) => properties[nameID] = value;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public Texture GetTexture(int nameID) => Get<Texture>(nameID, null);

        /// <summary>
        /// Offset and scale are kept under their own keys, so GetVector(name + "_ST") does not see
        /// them; in Unity both live in that one vector, with scale in xy and offset in zw.
        /// </summary>
        public void SetTextureOffset(string name, Vector2 value) => properties[Shader.PropertyToID(name + "_ST.offset")] = value;
        public Vector2 GetTextureOffset(string name) => Get(Shader.PropertyToID(name + "_ST.offset"), Vector2.zero);
        public void SetTextureScale(string name, Vector2 value) => properties[Shader.PropertyToID(name + "_ST.scale")] = value;
        public Vector2 GetTextureScale(string name) => Get(Shader.PropertyToID(name + "_ST.scale"), Vector2.one);
    }

    public class Mesh : Object
    {
        private Vector3[] verticesValue = new Vector3[0];

        /// <summary>
        /// A plain field here: the array is stored as given, shared with the caller, and not
        /// checked against vertexCount, whereas Unity copies it and rejects out-of-range indices.
        /// </summary>
        public int[] triangles = new int[0];
        public Bounds bounds;

        public Vector3[] vertices
        {
            get { return (Vector3[])verticesValue.Clone(); }
            set
            {
                verticesValue = (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        public int vertexCount => verticesValue.Length;

        public void RecalculateBounds()
        {
            bounds = verticesValue.Length == 0 ? default(Bounds) : new Bounds(verticesValue[0], Vector3.zero);
            foreach (Vector3 v in verticesValue)
            {
                bounds.Encapsulate(v);
            }
        }
    }
}
