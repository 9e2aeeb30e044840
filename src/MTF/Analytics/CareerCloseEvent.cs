namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 80 is a click step named close, in the career level.
    /// </summary>
    public class CareerCloseEvent : TutorialEvent
    {
        public CareerCloseEvent( float stepCompletion = 1 )
            : base( 80, AnalyticsFTUEStepLevel.career, AnalyticsFTUEStepName.close, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CareerCloseEvent( stepCompletion ).SendInternal();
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
