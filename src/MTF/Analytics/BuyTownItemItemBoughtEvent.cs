namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 59 is a flag step named item_bought, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemItemBoughtEvent : TutorialEvent
    {
        public BuyTownItemItemBoughtEvent( float stepCompletion = 1 )
            : base( 59, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.item_bought, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemItemBoughtEvent( stepCompletion ).SendInternal();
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
