namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 37 is a flag step named room, in the sleeping level.
    /// </summary>
    public class SleepingRoomEvent : TutorialEvent
    {
        public SleepingRoomEvent( float stepCompletion = 1 )
            : base( 37, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.room, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingRoomEvent( stepCompletion ).SendInternal();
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
