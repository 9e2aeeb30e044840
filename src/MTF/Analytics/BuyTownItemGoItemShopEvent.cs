namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 56 is a click step named go_item_shop, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemGoItemShopEvent : TutorialEvent
    {
        public BuyTownItemGoItemShopEvent( float stepCompletion = 1 )
            : base( 56, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.go_item_shop, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemGoItemShopEvent( stepCompletion ).SendInternal();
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
