namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 43 is a flag step named level_up, in the level_up level.
    /// </summary>
    public class LevelUpLevelUpEvent : TutorialEvent
    {
        public LevelUpLevelUpEvent( float stepCompletion = 1 )
            : base( 43, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.level_up, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpLevelUpEvent( stepCompletion ).SendInternal();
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
