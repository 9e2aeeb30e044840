namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 62 is a click step named football_moment, in the take_photo level.
    /// </summary>
    public class TakePhotoFootballMomentEvent : TutorialEvent
    {
        public TakePhotoFootballMomentEvent( float stepCompletion = 1 )
            : base( 62, AnalyticsFTUEStepLevel.take_photo, AnalyticsFTUEStepName.football_moment, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TakePhotoFootballMomentEvent( stepCompletion ).SendInternal();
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
