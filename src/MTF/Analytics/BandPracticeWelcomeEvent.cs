namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 78 is a flag step named welcome, in the band_practice level.
    /// </summary>
    public class BandPracticeWelcomeEvent : TutorialEvent
    {
        public BandPracticeWelcomeEvent( float stepCompletion = 1 )
            : base( 78, AnalyticsFTUEStepLevel.band_practice, AnalyticsFTUEStepName.welcome, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BandPracticeWelcomeEvent( stepCompletion ).SendInternal();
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
