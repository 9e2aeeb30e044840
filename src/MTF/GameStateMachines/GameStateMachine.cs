namespace Pelsara.MTF.GameStateMachines
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Pelsara.Framework.Routines;
    using Pelsara.Framework.UserInterface;
    using Pelsara.MTF.General;

    /// <summary>
    /// Queue of sequences that take over the screen (open a window, play a ceremony). They run in
    /// order, each once no initialization, loading or other sequence is going on.
    /// </summary>
    public class GameStateMachine : Singleton<GameStateMachine>
    {
        private readonly Queue<Action> sequences = new Queue<Action>();

        private bool isRunning = false;

        /// <summary>
        /// False while sequences are queued, since those are about to change the screen.
        /// </summary>
        public bool CanPerformNavigation()
        {
            return this.sequences.Count == 0;
        }

        /// <summary>
        /// Queues sequence, which leads to the window target.
        /// </summary>
        public void EnqueueSequence(Action sequence, WindowID target)
        {
            this.sequences.Enqueue(sequence);

            if (!this.isRunning)
            {
                this.isRunning = true;
                Routine.Start(this.RunSequencesEnumerator());
            }
        }

        private static bool IsBusy
        {
            get
            {
                return GameState.Initialization.IsInState || GameState.LoadingEnvironment.IsInState ||
                       GameState.LoadingWindow.IsInState || GameState.InSequence.IsInState;
            }
        }

        private IEnumerator RunSequencesEnumerator()
        {
            while (this.sequences.Count > 0)
            {
                if (IsBusy)
                {
                    yield return null;
                    continue;
                }

                this.sequences.Dequeue().Invoke();
            }

            this.isRunning = false;
        }
    }
}
