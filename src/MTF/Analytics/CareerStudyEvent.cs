namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 79 is a click step named study, in the career level.
    /// </summary>
    public class CareerStudyEvent : TutorialEvent
    {
        public CareerStudyEvent( float stepCompletion = 1 )
            : base( 79, AnalyticsFTUEStepLevel.career, AnalyticsFTUEStepName.study, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CareerStudyEvent( stepCompletion ).SendInternal();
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
