// Stand-in for UnityEngine.Animator and its state and parameter types (a one-layer state machine driven by names, see below).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
        public float defaultFloat;
        public int defaultInt;
        public bool defaultBool;

        public int nameHash => Animator.StringToHash(name);
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName, float length, float normalizedTime, float speed, bool loop)
        {
            this.stateName = stateName;
            this.length = length;
            this.normalizedTime = normalizedTime;
            this.speed = speed;
            this.loop = loop;
        }

        public float normalizedTime { get; }
        public float length { get; }
        public float speed { get; }
        /// <summary>
        /// Fixed at 1 here, while Unity reports the multiplier the state takes from its speed
        /// parameter, if it has one.
        /// </summary>
        public float speedMultiplier => 1f;
        public bool loop { get; }
        public int shortNameHash => Animator.StringToHash(stateName ?? "");
        public int nameHash => shortNameHash;
        public int fullPathHash => Animator.StringToHash("Base Layer." + stateName);
        public int tagHash => 0;

        public bool IsName(string name) => stateName != null && (name == stateName || name == "Base Layer." + stateName);

        // There are no authored tags: a state carries a tag when its name contains it, ignoring case ("Idle" and "Bathing_Idle" are "idle").
        public bool IsTag(string tag) => stateName != null && !string.IsNullOrEmpty(tag) && stateName.ToLowerInvariant().Contains(tag.ToLowerInvariant());
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public virtual AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public RuntimeAnimatorController runtimeAnimatorController;

        public AnimatorOverrideController()
        {
        }

        public AnimatorOverrideController(RuntimeAnimatorController controller)
        {
            runtimeAnimatorController = controller;
        }

        public AnimationClip this[string name]
        {
            get { return overrides.TryGetValue(name, out AnimationClip clip) ? clip : Original(name); }
            set { overrides[name] = value; }
        }

        public AnimationClip this[AnimationClip clip]
        {
            get { return this[clip.name]; }
            set { this[clip.name] = value; }
        }

        private AnimationClip Original(string name) => runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == name);

        public override AnimationClip[] animationClips
        {
            get { return (runtimeAnimatorController?.animationClips ?? new AnimationClip[0]).Select(c => c == null ? null : this[c.name]).ToArray(); }
            // Assignments are dropped, while in Unity animationClips has no setter at all.
            set { }
        }
    }

    // Without authored controllers the machine works on names: Play/CrossFade enter the named state;
    // SetTrigger(p) enters state p; SetBool(p, true) enters state p and holds it until SetBool(p, false).
    // A state lasts its clip's length (a controller clip of the state's name, else 1 second) at speed;
    // an entered state that is not held goes back to the default state "Idle" at normalized time 1.25
    // (so normalizedTime >= 1 can be seen). Time is Time.time while the animator is active and enabled.
    public class Animator : Behaviour
    {
        public const string DefaultState = "Idle";
        private static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        private readonly Dictionary<string, AnimatorControllerParameter> parameterTable = new Dictionary<string, AnimatorControllerParameter>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        private string state = DefaultState;
        private string heldBy;
        private float stateTime;
        private float lastSync = -1f;

        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public AnimatorCullingMode cullingMode;
        public AnimatorUpdateMode updateMode;
        public bool applyRootMotion;
        public bool keepAnimatorControllerStateOnDisable;

        /// <summary>
        /// Both are fixed here, while Unity reports false until the controller is set up and counts
        /// the controller's layers.
        /// </summary>
        public bool isInitialized => true;
        public int layerCount => 1;
        public AnimatorControllerParameter[] parameters => parameterTable.Values.ToArray();
        public int parameterCount => parameterTable.Count;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                hashNames[hash] = name;
                return hash;
            }
        }

        /// <summary>
        /// A hash not made by StringToHash in this process becomes its decimal text and so names a
        /// state of its own, while Unity resolves hashes against the controller's states.
        /// </summary>
        private static string NameOf(int hash) => hashNames.TryGetValue(hash, out string name) ? name : hash.ToString();

        private float StateLength(string name)
        {
            AnimationClip clip = ClipOf(name);
            return clip != null && clip.length > 0f ? clip.length : 1f;
        }

        private AnimationClip ClipOf(string name) => runtimeAnimatorController?.animationClips.FirstOrDefault(c => c != null && c.name == name);

        private void Sync()
        {
            float now = Time.time;
            if (lastSync >= 0f && isActiveAndEnabled)
            {
                Advance((now - lastSync) * speed);
            }
            lastSync = now;
        }

        private void Advance(float seconds)
        {
            stateTime += seconds;
            if (heldBy == null && state != DefaultState && stateTime >= StateLength(state) * 1.25f)
            {
                Enter(DefaultState, 0f, null);
            }
        }

        private void Enter(string name, float normalizedTime, string holder)
        {
            state = name.Contains('.') ? name.Substring(name.LastIndexOf('.') + 1) : name;
            heldBy = holder;
            stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * StateLength(state);
            lastSync = Time.time;
        }

        public void Update(float deltaTime)
        {
            Sync();
            Advance(deltaTime * speed);
        }

        public void Rebind()
        {
            values.Clear();
            Enter(DefaultState, 0f, null);
        }

        /// <summary>
        /// Empty, as is StopPlayback, while Unity switches the animator into and out of replaying
        /// recorded frames.
        /// </summary>
        public void StartPlayback()
        {
        }

        public void StopPlayback()
        {
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Enter(stateName, normalizedTime, null);

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(NameOf(stateNameHash), layer, normalizedTime);

        /// <summary>
        /// The duration and layer are ignored and the state is entered at once, while Unity blends
        /// over the duration, so here IsInTransition never turns true and GetNextAnimatorStateInfo
        /// stays empty.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) =>
            Enter(stateName, normalizedTimeOffset, null);

        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) =>
            CrossFade(NameOf(stateHashName), normalizedTransitionDuration, layer, normalizedTimeOffset);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            float length = StateLength(state);
            return new AnimatorStateInfo(state, length, stateTime / length, speed, state == DefaultState || heldBy != null);
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default(AnimatorStateInfo);

        public bool IsInTransition(int layerIndex) => false;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = ClipOf(state);
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip, weight = 1f } };
        }

        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f;

        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;

        private void Set(string name, object value, AnimatorControllerParameterType type)
        {
            if (!parameterTable.ContainsKey(name))
            {
                parameterTable[name] = new AnimatorControllerParameter { name = name, type = type };
            }
            values[name] = value;
        }

        private T Get<T>(string name) => values.TryGetValue(name, out object v) && v is T t ? t : default(T);

        public void SetTrigger(string name)
        {
            // Stored as false straight away, so the trigger never stays set, while in Unity it
            // stays set until a transition consumes it or ResetTrigger clears it.
            Set(name, false, AnimatorControllerParameterType.Trigger);
            Enter(name, 0f, null);
        }

        public void SetTrigger(int id) => SetTrigger(NameOf(id));

        public void ResetTrigger(string name) => Set(name, false, AnimatorControllerParameterType.Trigger);

        public void ResetTrigger(int id) => ResetTrigger(NameOf(id));

        public void SetBool(string name, bool value)
        {
            bool old = Get<bool>(name);
            Set(name, value, AnimatorControllerParameterType.Bool);
            if (value && !old)
            {
                Enter(name, 0f, name);
            }
            else if (!value && heldBy == name)
            {
                Enter(DefaultState, 0f, null);
            }
        }

        public void SetBool(int id, bool value) => SetBool(NameOf(id), value);

        public bool GetBool(string name) => Get<bool>(name);

        public bool GetBool(int id) => GetBool(NameOf(id));

        public void SetInteger(string name, int value) => Set(name, value, AnimatorControllerParameterType.Int);

        public void SetInteger(int id, int value) => SetInteger(NameOf(id), value);

        public int GetInteger(string name) => Get<int>(name);

        public int GetInteger(int id) => GetInteger(NameOf(id));

        public void SetFloat(string name, float value) => Set(name, value, AnimatorControllerParameterType.Float);

        public void SetFloat(int id, float value) => SetFloat(NameOf(id), value);

        public float GetFloat(string name) => Get<float>(name);

        public float GetFloat(int id) => GetFloat(NameOf(id));
    }
}
