namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 52 is a click step named go_outside, in the go_outside level.
    /// </summary>
    public class GoOutsideGoOutsideEvent : TutorialEvent
    {
        public GoOutsideGoOutsideEvent( float stepCompletion = 1 )
            : base( 52, AnalyticsFTUEStepLevel.go_outside, AnalyticsFTUEStepName.go_outside, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoOutsideGoOutsideEvent( stepCompletion ).SendInternal();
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
