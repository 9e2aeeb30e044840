namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 40 is a click step named click_notif, in the sleeping level.
    /// </summary>
    public class SleepingClickNotifEvent : TutorialEvent
    {
        public SleepingClickNotifEvent( float stepCompletion = 1 )
            : base( 40, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.click_notif, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingClickNotifEvent( stepCompletion ).SendInternal();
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
