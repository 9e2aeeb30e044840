namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 52 is a flag step named loading_start, in the go_outside level.
    /// </summary>
    public class GoOutsideLoadingStartEvent : TutorialEvent
    {
        public GoOutsideLoadingStartEvent( float stepCompletion = 1 )
            : base( 52, AnalyticsFTUEStepLevel.go_outside, AnalyticsFTUEStepName.loading_start, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoOutsideLoadingStartEvent( stepCompletion ).SendInternal();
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
