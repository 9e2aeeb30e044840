namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 55 is a flag step named empty_field, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemEmptyFieldEvent : TutorialEvent
    {
        public BuyTownItemEmptyFieldEvent( float stepCompletion = 1 )
            : base( 55, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.empty_field, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemEmptyFieldEvent( stepCompletion ).SendInternal();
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
