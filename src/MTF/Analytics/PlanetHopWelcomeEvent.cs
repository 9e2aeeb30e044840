namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 78 is a flag step named welcome, in the planet_hop level.
    /// </summary>
    public class PlanetHopWelcomeEvent : TutorialEvent
    {
        public PlanetHopWelcomeEvent( float stepCompletion = 1 )
            : base( 78, AnalyticsFTUEStepLevel.planet_hop, AnalyticsFTUEStepName.welcome, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PlanetHopWelcomeEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Sends the step as fully complete, with stepCompletion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
