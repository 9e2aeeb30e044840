namespace Pelsara.MTF.Initialization
{
    using System.Collections.Generic;
    using Pelsara.MTF.GameStateMachines;
    using Pelsara.MTF.General;
    using UnityEngine;

    /// <summary>
    /// Ends start-up. It activates the Initialization game state in Awake, collects the active
    /// [NeedsInitializing] components of the scene in Start, and once each of them has reported
    /// ready dispatches Events.Core.OnInitializationFinished, once.
    /// </summary>
    public class Initializer : SingletonBehaviour<Initializer>
    {
        private readonly HashSet<object> readySystems = new HashSet<object>();

        // Null until Start has collected them; reports that come earlier are kept.
        private List<MonoBehaviour> awaitedSystems = null;

        private bool isFinished = false;

        /// <summary>
        /// Records that system is ready; reports from systems without [NeedsInitializing] are
        /// recorded but not awaited.
        /// </summary>
        public static void ReportSystemReady(object system)
        {
            if (Instance == null)
            {
                return;
            }

            Instance.readySystems.Add(system);
            Instance.CheckFinished();
        }

        protected override void Awake()
        {
            base.Awake();

            GameState.Initialization.Activate(this);
        }

        private void Start()
        {
            this.awaitedSystems = new List<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.GetType().GetCustomAttributes(typeof(NeedsInitializingAttribute), true).Length > 0)
                {
                    this.awaitedSystems.Add(behaviour);
                }
            }

            this.CheckFinished();
        }

        private void CheckFinished()
        {
            if (this.isFinished || this.awaitedSystems == null)
            {
                return;
            }

            foreach (MonoBehaviour system in this.awaitedSystems)
            {
                if (!this.readySystems.Contains(system))
                {
                    return;
                }
            }

            this.isFinished = true;
            Events.Core.OnInitializationFinished.Dispatch();
        }
    }
}
