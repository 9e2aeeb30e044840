namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 61 is a flag step named football_field, in the take_photo level.
    /// </summary>
    public class TakePhotoFootballFieldEvent : TutorialEvent
    {
        public TakePhotoFootballFieldEvent( float stepCompletion = 1 )
            : base( 61, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.football_field, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoFootballFieldEvent( stepCompletion ).SendInternal();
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
