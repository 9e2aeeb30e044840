namespace Pelsara.MTF.GameStateMachines
{
    /// <summary>
    /// The states the game can be in at once. Interrupting windows wait while loading or in a
    /// tutorial; queued sequences of the <see cref="GameStateMachine"/> wait while initializing,
    /// loading or in another sequence.
    /// </summary>
    public static class GameState
    {
        /// <summary>
        /// From the Initializer's Awake until the splash screen has gone.
        /// </summary>
        public static readonly GameStateFlag Initialization = new GameStateFlag();

        public static readonly GameStateFlag LoadingEnvironment = new GameStateFlag();

        public static readonly GameStateFlag LoadingWindow = new GameStateFlag();

        public static readonly GameStateFlag InSequence = new GameStateFlag();

        public static readonly GameStateFlag Tutorial = new GameStateFlag();
    }
}
