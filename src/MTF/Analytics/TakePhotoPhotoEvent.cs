namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 65 is a flag step named photo, in the take_photo level.
    /// </summary>
    public class TakePhotoPhotoEvent : TutorialEvent
    {
        public TakePhotoPhotoEvent( float stepCompletion = 1 )
            : base( 65, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.photo, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoPhotoEvent( stepCompletion ).SendInternal();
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
