namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 81 is a flag step named complete, in the career level.
    /// </summary>
    public class CareerCompleteEvent : TutorialEvent
    {
        public CareerCompleteEvent( float stepCompletion = 1 )
            : base( 81, AnalyticsFTUEStepLevel.career, AnalyticsFTUEStepName.complete, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CareerCompleteEvent( stepCompletion ).SendInternal();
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
