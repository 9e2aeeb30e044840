namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 47 is a flag step named food_reward, in the level_up level.
    /// </summary>
    public class LevelUpFoodRewardEvent : TutorialEvent
    {
        public LevelUpFoodRewardEvent( float stepCompletion = 1 )
            : base( 47, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.food_reward, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpFoodRewardEvent( stepCompletion ).SendInternal();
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
