namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 64 is a click step named take_photo, in the take_photo level.
    /// </summary>
    public class TakePhotoTakePhotoEvent : TutorialEvent
    {
        public TakePhotoTakePhotoEvent( float stepCompletion = 1 )
            : base( 64, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.take_photo, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoTakePhotoEvent( stepCompletion ).SendInternal();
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
