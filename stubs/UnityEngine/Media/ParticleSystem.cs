// Stand-in for UnityEngine.ParticleSystem and its modules (timed state, no particles drawn).
namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2
    }

    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        Gradient = 1,
        TwoColors = 2,
        TwoGradients = 3
    }

    // A played system emits for main.duration seconds (Time.time) and then stops, unless it loops.
    public class ParticleSystem : Component
    {
        // The modules are views on these settings, as in the engine.
        internal float duration = 5f;
        internal bool looping = true;
        internal bool playOnAwake = true;
        internal float simulationSpeed = 1f;
        internal int maxParticles = 1000;
        internal MinMaxCurve startDelay, startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, gravityModifier;
        internal MinMaxGradient startColor = Color.white;
        internal ParticleSystemSimulationSpace simulationSpace;
        internal bool emissionEnabled = true;
        internal MinMaxCurve rateOverTime = 10f;
        internal bool shapeEnabled = true;
        internal float shapeRadius = 1f;
        internal Vector3 shapeScale = Vector3.one;

        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;
        private int emitted;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        public ShapeModule shape => new ShapeModule(this);

        /// <summary>
        /// startDelay is not applied: time counts from Play, whereas Unity waits out the delay
        /// before the system starts emitting.
        /// </summary>
        private float Elapsed => paused ? pausedAt : (Time.time - startTime) * simulationSpeed;

        public float time
        {
            get { return playing || paused ? (looping ? Elapsed % duration : System.Math.Min(Elapsed, duration)) : 0f; }
            set { startTime = Time.time - value / simulationSpeed; }
        }

        public bool isPlaying => playing && !paused && (looping || Elapsed < duration);
        public bool isEmitting => isPlaying && emissionEnabled;
        public bool isPaused => paused;
        public bool isStopped => !isPlaying && !paused;

        /// <summary>
        /// maxParticles is not used as a cap, unlike Unity. The count is the Emit total plus
        /// rateOverTime.constant per second over at most one startLifetime, so rate 10 and lifetime
        /// 5 stay at 50 after 5 s.
        /// </summary>
        public int particleCount => IsAlive(false) ? emitted + (isEmitting ? (int)(rateOverTime.constant * System.Math.Min(Elapsed, startLifetime.constant)) : 0) : 0;

        /// <summary>
        /// withChildren is ignored and only this system is checked, whereas Unity, given true, also
        /// counts child systems.
        /// </summary>
        public bool IsAlive(bool withChildren = true) => isPlaying || paused || (emitted > 0 && Time.time - startTime < startLifetime.constant);

        private ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.paused)
                {
                    system.paused = false;
                    system.startTime = Time.time - system.pausedAt / system.simulationSpeed;
                }
                else if (!system.isPlaying)
                {
                    system.playing = true;
                    system.startTime = Time.time;
                }
            }
        }

        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = false;
                system.paused = false;
                if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear)
                {
                    system.emitted = 0;
                }
            }
        }

        public void Pause(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.isPlaying)
                {
                    system.pausedAt = system.Elapsed;
                    system.paused = true;
                }
            }
        }

        public void Clear(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.emitted = 0;
            }
        }

        public void Emit(int count)
        {
            if (!isPlaying)
            {
                startTime = Time.time;
            }
            emitted += count;
        }

        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constantMin;
            public float constantMax;
            public AnimationCurve curve;
            public float curveMultiplier;

            public MinMaxCurve(float constant)
            {
                this = default(MinMaxCurve);
                constantMax = constant;
            }

            public MinMaxCurve(float min, float max)
            {
                this = default(MinMaxCurve);
                mode = ParticleSystemCurveMode.TwoConstants;
                constantMin = min;
                constantMax = max;
            }

            public float constant
            {
                get { return constantMax; }
                set { constantMax = value; }
            }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode;
            public Color colorMin;
            public Color colorMax;
            public Gradient gradient;

            public MinMaxGradient(Color color)
            {
                this = default(MinMaxGradient);
                colorMax = color;
            }

            public MinMaxGradient(Gradient gradient)
            {
                this = default(MinMaxGradient);
                mode = ParticleSystemGradientMode.Gradient;
                this.gradient = gradient;
            }

            public Color color
            {
                get { return colorMax; }
                set { colorMax = value; }
            }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);

            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            private readonly ParticleSystem s;

            internal MainModule(ParticleSystem system)
            {
                s = system;
            }

            public float duration { get => s.duration; set => s.duration = value; }
            public bool loop { get => s.looping; set => s.looping = value; }
            public bool playOnAwake { get => s.playOnAwake; set => s.playOnAwake = value; }
            public float simulationSpeed { get => s.simulationSpeed; set => s.simulationSpeed = value; }
            public int maxParticles { get => s.maxParticles; set => s.maxParticles = value; }
            public MinMaxCurve startDelay { get => s.startDelay; set => s.startDelay = value; }
            public MinMaxCurve startLifetime { get => s.startLifetime; set => s.startLifetime = value; }
            public MinMaxCurve startSpeed { get => s.startSpeed; set => s.startSpeed = value; }
            public MinMaxCurve startSize { get => s.startSize; set => s.startSize = value; }
            public MinMaxCurve startRotation { get => s.startRotation; set => s.startRotation = value; }
            public MinMaxCurve gravityModifier { get => s.gravityModifier; set => s.gravityModifier = value; }
            public MinMaxGradient startColor { get => s.startColor; set => s.startColor = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => s.simulationSpace; set => s.simulationSpace = value; }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem s;

            internal EmissionModule(ParticleSystem system)
            {
                s = system;
            }

            public bool enabled { get => s.emissionEnabled; set => s.emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => s.rateOverTime; set => s.rateOverTime = value; }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem s;

            internal ShapeModule(ParticleSystem system)
            {
                s = system;
            }

            public bool enabled { get => s.shapeEnabled; set => s.shapeEnabled = value; }
            public float radius { get => s.shapeRadius; set => s.shapeRadius = value; }
            public Vector3 scale { get => s.shapeScale; set => s.shapeScale = value; }
        }
    }
}
