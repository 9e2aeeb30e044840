namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 50 is a click step named item_continue, in the level_up level.
    /// </summary>
    public class LevelUpItemContinueEvent : TutorialEvent
    {
        public LevelUpItemContinueEvent( float stepCompletion = 1 )
            : base( 50, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.item_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpItemContinueEvent( stepCompletion ).SendInternal();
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
