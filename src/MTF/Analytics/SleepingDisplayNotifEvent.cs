namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 39 is a flag step named display_notif, in the sleeping level.
    /// </summary>
    public class SleepingDisplayNotifEvent : TutorialEvent
    {
        public SleepingDisplayNotifEvent( float stepCompletion = 1 )
            : base( 39, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.display_notif, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingDisplayNotifEvent( stepCompletion ).SendInternal();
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
