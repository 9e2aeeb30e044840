namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 44 is a click step named level_continue, in the level_up level.
    /// </summary>
    public class LevelUpLevelContinueEvent : TutorialEvent
    {
        public LevelUpLevelContinueEvent( float stepCompletion = 1 )
            : base( 44, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.level_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpLevelContinueEvent( stepCompletion ).SendInternal();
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
