namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 77 is a flag step named ftue_end, in the ftue_end level.
    /// </summary>
    public class FtueEndFtueEndEvent : TutorialEvent
    {
        public FtueEndFtueEndEvent( float stepCompletion = 1 )
            : base( 77, AnalyticsFTUEStepLevel.ftue_end, AnalyticsFTUEStepName.ftue_end, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new FtueEndFtueEndEvent( stepCompletion ).SendInternal();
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
