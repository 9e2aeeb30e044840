namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 78 is a flag step named welcome, in the arcade level.
    /// </summary>
    public class ArcadeWelcomeEvent : TutorialEvent
    {
        public ArcadeWelcomeEvent( float stepCompletion = 1 )
            : base( 78, AnalyticsFTUEStepLevel.arcade, AnalyticsFTUEStepName.welcome, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new ArcadeWelcomeEvent( stepCompletion ).SendInternal();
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
