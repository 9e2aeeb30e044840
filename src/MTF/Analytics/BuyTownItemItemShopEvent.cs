namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 57 is a flag step named item_shop, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemItemShopEvent : TutorialEvent
    {
        public BuyTownItemItemShopEvent( float stepCompletion = 1 )
            : base( 57, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.item_shop, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemItemShopEvent( stepCompletion ).SendInternal();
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
