namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 45 is a flag step named coins_reward, in the level_up level.
    /// </summary>
    public class LevelUpCoinsRewardEvent : TutorialEvent
    {
        public LevelUpCoinsRewardEvent( float stepCompletion = 1 )
            : base( 45, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.coins_reward, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpCoinsRewardEvent( stepCompletion ).SendInternal();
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
