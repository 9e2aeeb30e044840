namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 78 is a flag step named welcome, in the career level.
    /// </summary>
    public class CareerWelcomeEvent : TutorialEvent
    {
        public CareerWelcomeEvent( float stepCompletion = 1 )
            : base( 78, AnalyticsFTUEStepLevel.career, AnalyticsFTUEStepName.welcome, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CareerWelcomeEvent( stepCompletion ).SendInternal();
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
