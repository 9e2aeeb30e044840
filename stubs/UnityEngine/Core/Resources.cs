// Stand-in for UnityEngine.Resources (assets from <AppContext.BaseDirectory>/Resources/ and code-built prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    // Data files, by path under Resources/ without extension (as the game names them):
    // - .txt .csv .json .bytes .xml: a TextAsset when a TextAsset or plain Object is asked for.
    // - .json, when a ScriptableObject type is asked for: the asset. Its class is the "$type" key
    //   ("Namespace.Type, Assembly"), else the type asked for. The other keys are its serialized fields (public or
    //   [SerializeField], base classes too, by field name; nested [Serializable] classes and lists alike).
    //   A field holding an engine object takes a string, the Resources path of another asset loaded as the field's
    //   type (e.g. "Enums/FoodItems/Apple"), or, for a ScriptableObject type, an inline JSON object.
    //   Then OnAfterDeserialize (ISerializationCallbackReceiver), Awake, OnEnable.
    // - GameObject prefabs: a .prefab file, JSON {"name", "components": [{"$type": "Namespace.Type, Assembly",
    //   field: value...}], "children": [prefab...]} (component fields take the values asset fields take), or a
    //   factory given to RegisterPrefab(path, factory). Built once, on the first Load, as an inactive template
    //   (no Awake) that Instantiate copies. In a prefab file, a field holding an engine object may also take
    //   "#path": the object at that path under the prefab's root ("#" alone: the root), or its component of the
    //   field's type. Fields the file gives keep what it gives (null too); the others get placeholders. A UI
    //   object lists {"$type": "UnityEngine.RectTransform, Stubs"}; one with "active": false starts inactive.
    // - A Sprite: art is not in the tree, so a sprite asked for by its path is a blank one named as the path ends (its texture too).
    // One object per file: repeated loads of a path return the same object.
    public static class Resources
    {
        private static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml" };
        private static readonly Dictionary<string, Func<GameObject>> factories = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        private static readonly Dictionary<(string, bool), Object> loaded = new Dictionary<(string, bool), Object>();

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static void RegisterPrefab(string path, Func<GameObject> factory)
        {
            factories[path] = factory;
            templates.Remove(path);
        }

        internal static void Clear()
        {
            factories.Clear();
            templates.Clear();
            // Data assets live as long as the process, as in the engine: the game keeps them in statics.
            foreach (var key in loaded.Where(pair => !(pair.Value is ScriptableObject)).Select(pair => pair.Key).ToList())
                loaded.Remove(key);
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            bool prefabType = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (prefabType && !factories.ContainsKey(path) && FindFile(path, ".prefab") is string prefab)
            {
                factories[path] = () => Build(JObject.Parse(File.ReadAllText(prefab)), null);
            }
            if (factories.ContainsKey(path) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                GameObject template = Template(path);
                return typeof(Component).IsAssignableFrom(type) ? template.GetComponent(type) : template;
            }
            if (type == typeof(Sprite))
            {
                if (!loaded.TryGetValue((path, false), out Object blank))
                {
                    blank = loaded[(path, false)] = Sprite.Create(new Texture2D(4, 4) { name = Path.GetFileName(path) }, new Rect(0f, 0f, 4f, 4f), Vector2.one * 0.5f);
                    blank.name = Path.GetFileName(path);
                }
                return blank;
            }
            bool asset = typeof(ScriptableObject).IsAssignableFrom(type);
            if (!asset && type != typeof(TextAsset) && type != typeof(Object))
            {
                return null;
            }
            // One object per data file: a ScriptableObject asset, or the file as a TextAsset.
            if (!loaded.TryGetValue((path, asset), out Object found) || !Object.Alive(found))
            {
                found = asset ? LoadAsset(path, type) : LoadText(path);
            }
            return type.IsInstanceOfType(found) ? found : null;
        }

        private static GameObject Template(string path)
        {
            if (!templates.TryGetValue(path, out GameObject template) || !Object.Alive(template))
            {
                bool was = GameObject.buildingAsset;
                GameObject.buildingAsset = true;
                try
                {
                    template = factories[path]();
                }
                finally
                {
                    GameObject.buildingAsset = was;
                }
                template.isAsset = true;
                template.sceneHandle = 0;
                templates[path] = template;
            }
            return template;
        }

        // The root being built: "#path" field values name objects under it.
        private static Transform building;

        // In three steps, so a field may name any object of the prefab: the objects and their components, the
        // fields the file gives, then placeholders for the fields it leaves out.
        private static GameObject Build(JObject json, Transform parent)
        {
            var given = new List<(Component, JObject)>();
            GameObject root = BuildObject(json, parent, given);
            Transform outer = building;
            building = root.transform;
            try
            {
                foreach ((Component component, JObject fields) in given)
                {
                    using (JsonReader reader = fields.CreateReader())
                    {
                        JsonSerializer.Create(Settings).Populate(reader, component);
                    }
                }
            }
            finally
            {
                building = outer;
            }
            foreach ((Component component, JObject fields) in given)
            {
                Placeholders.Fill(component, fields.Properties().Select(p => p.Name).ToList());
            }
            return root;
        }

        private static GameObject BuildObject(JObject json, Transform parent, List<(Component, JObject)> given)
        {
            var go = new GameObject((string)json["name"] ?? "GameObject");
            go.transform.SetParent(parent, false);
            foreach (JObject fields in json["components"] ?? new JArray())
            {
                Type type = Type.GetType((string)fields["$type"]);
                if (type == null)
                {
                    Debug.LogError("Prefab " + go.name + " has a component not in the build: " + fields["$type"]);
                    continue;
                }
                fields.Remove("$type");
                Component component = go.GetComponent(type)
                    ?? (type == typeof(RectTransform) ? go.UpgradeToRect() : Lifecycle.Add(go, type, false));
                given.Add((component, fields));
            }
            foreach (JObject child in json["children"] ?? new JArray())
            {
                BuildObject(child, go.transform, given);
            }
            if ((bool?)json["active"] == false)
            {
                go.SetActive(false);
            }
            return go;
        }

        private static string FindFile(string path, params string[] extensions)
        {
            string file = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(file);
            return Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault(f => extensions.Contains(Path.GetExtension(f)))
                : null;
        }

        private static TextAsset LoadText(string path)
        {
            string file = FindFile(path, textExtensions);
            if (file == null)
            {
                return null;
            }
            var text = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            loaded[(path, false)] = text;
            return text;
        }

        private static ScriptableObject LoadAsset(string path, Type asked)
        {
            string file = FindFile(path, ".json");
            if (file == null)
            {
                return null;
            }
            JObject json = JObject.Parse(File.ReadAllText(file));
            Type type = json["$type"] != null ? Type.GetType((string)json["$type"]) : asked;
            if (type == null) { Debug.LogError("Asset " + path + " has a class not in the build: " + json["$type"]); return null; }
            json.Remove("$type");
            if (type.IsAbstract)
            {
                return null;
            }
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = Path.GetFileName(path);
            // Cached before its fields are read, so assets that refer to each other resolve.
            loaded[(path, true)] = so;
            loading++;
            try
            {
                Populate(so, json);
            }
            finally
            {
                loading--;
            }
            WakeLoaded();
            return so;
        }

        // As in the engine, assets loaded together (one referring to the next) are all read before any of them wakes
        // (Awake, OnEnable): an OnEnable never sees an asset that is half read.
        private static int loading;
        private static readonly Queue<ScriptableObject> waking = new Queue<ScriptableObject>();

        private static void WakeLoaded()
        {
            while (loading == 0 && waking.Count > 0)
            {
                waking.Dequeue().Wake();
            }
        }

        private static void Populate(ScriptableObject so, JObject json)
        {
            using (JsonReader reader = json.CreateReader())
            {
                JsonSerializer.Create(Settings).Populate(reader, so);
            }
            waking.Enqueue(so);
        }

        public static AsyncOperation UnloadUnusedAssets() => AsyncOperation.Done();

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new ReferenceConverter() }
        };

        // Members are the fields the engine serializes.
        private class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                SerializedFields.Of(objectType).Cast<MemberInfo>().ToList();

            protected override JsonContract CreateContract(Type objectType) =>
                typeof(Object).IsAssignableFrom(objectType) ? CreateObjectContract(objectType) : base.CreateContract(objectType);

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (typeof(ISerializationCallbackReceiver).IsAssignableFrom(objectType))
                {
                    contract.OnDeserializedCallbacks.Add((o, c) => ((ISerializationCallbackReceiver)o).OnAfterDeserialize());
                }
                return contract;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        // Engine objects inside a data file: a Resources path, or an inline object for a ScriptableObject.
        private class ReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override bool CanWrite => false;

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                if (token.Type == JTokenType.String && building != null && ((string)token).StartsWith("#"))
                {
                    string path = ((string)token).Substring(1);
                    Transform found = path.Length == 0 ? building : building.Find(path);
                    return found == null ? null : objectType == typeof(GameObject) ? found.gameObject : (Object)found.GetComponent(objectType);
                }
                if (token.Type == JTokenType.String)
                {
                    return Load((string)token, objectType);
                }
                if (token is JObject o && typeof(ScriptableObject).IsAssignableFrom(objectType))
                {
                    Type type = o["$type"] != null ? Type.GetType((string)o["$type"], true) : objectType;
                    o.Remove("$type");
                    var so = (ScriptableObject)Activator.CreateInstance(type, true);
                    so.name = type.Name;
                    Populate(so, o);
                    return so;
                }
                return null;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }
    }
}
