namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 66 is a click step named photo_continue, in the take_photo level.
    /// </summary>
    public class TakePhotoPhotoContinueEvent : TutorialEvent
    {
        public TakePhotoPhotoContinueEvent( float stepCompletion = 1 )
            : base( 66, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.photo_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoPhotoContinueEvent( stepCompletion ).SendInternal();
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
