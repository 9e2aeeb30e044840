namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 63 is a flag step named camera, in the take_photo level.
    /// </summary>
    public class TakePhotoCameraEvent : TutorialEvent
    {
        public TakePhotoCameraEvent( float stepCompletion = 1 )
            : base( 63, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.camera, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoCameraEvent( stepCompletion ).SendInternal();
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
