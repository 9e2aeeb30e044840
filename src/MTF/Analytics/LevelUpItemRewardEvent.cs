namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 49 is a flag step named item_reward, in the level_up level.
    /// </summary>
    public class LevelUpItemRewardEvent : TutorialEvent
    {
        public LevelUpItemRewardEvent( float stepCompletion = 1 )
            : base( 49, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.item_reward, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpItemRewardEvent( stepCompletion ).SendInternal();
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
