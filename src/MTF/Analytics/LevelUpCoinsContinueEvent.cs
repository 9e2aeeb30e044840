namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 46 is a click step named coins_continue, in the level_up level.
    /// </summary>
    public class LevelUpCoinsContinueEvent : TutorialEvent
    {
        public LevelUpCoinsContinueEvent( float stepCompletion = 1 )
            : base( 46, AnalyticsFTUEStepLevel.level_up, AnalyticsFTUEStepName.coins_continue, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new LevelUpCoinsContinueEvent( stepCompletion ).SendInternal();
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
