namespace Pelsara.MTF.GameStateMachines
{
    using System.Collections.Generic;

    /// <summary>
    /// One state of <see cref="GameState"/>. Sources switch it on and off for themselves: it is in
    /// state while any source that activated it has not deactivated it.
    /// </summary>
    public class GameStateFlag
    {
        private readonly HashSet<object> sources = new HashSet<object>();

        public bool IsInState
        {
            get { return this.sources.Count > 0; }
        }

        public void Activate(object source)
        {
            this.sources.Add(source);
        }

        public void Deactivate(object source)
        {
            this.sources.Remove(source);
        }

        /// <summary>
        /// Leaves the state whoever activated it.
        /// </summary>
        public void Deactivate()
        {
            this.sources.Clear();
        }
    }
}
