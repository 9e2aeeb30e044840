namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 48 is a click step named food_continue, in the level_up level.
    /// </summary>
    public class LevelUpFoodContinueEvent : TutorialEvent
    {
        public LevelUpFoodContinueEvent( float stepCompletion = 1 )
            : base( 48, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.food_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpFoodContinueEvent( stepCompletion ).SendInternal();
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
