namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 52 is a flag step named loading_end, in the go_outside level.
    /// </summary>
    public class GoOutsideLoadingEndEvent : TutorialEvent
    {
        public GoOutsideLoadingEndEvent( float stepCompletion = 1 )
            : base( 52, AnalyticsFTUEStepLevel.go_outside, AnalyticsFTUEStepName.loading_end, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoOutsideLoadingEndEvent( stepCompletion ).SendInternal();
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
