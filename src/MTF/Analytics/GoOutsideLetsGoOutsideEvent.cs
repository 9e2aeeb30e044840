namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 51 is a flag step named lets_go_outside, in the go_outside level.
    /// </summary>
    public class GoOutsideLetsGoOutsideEvent : TutorialEvent
    {
        public GoOutsideLetsGoOutsideEvent( float stepCompletion = 1 )
            : base( 51, AnalyticsFTUEStepLevel.go_outside, AnalyticsFTUEStepName.lets_go_outside, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoOutsideLetsGoOutsideEvent( stepCompletion ).SendInternal();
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
