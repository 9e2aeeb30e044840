namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 36 is a click step named go_room, in the sleeping_intro level.
    /// </summary>
    public class SleepingGoRoomEvent : TutorialEvent
    {
        public SleepingGoRoomEvent( float stepCompletion = 1 )
            : base( 36, AnalyticsFTUEStepLevel.sleeping_intro, AnalyticsFTUEStepName.go_room, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingGoRoomEvent( stepCompletion ).SendInternal();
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
