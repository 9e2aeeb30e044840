namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 60 is a click step named exit_item_shop, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemExitItemShopEvent : TutorialEvent
    {
        public BuyTownItemExitItemShopEvent( float stepCompletion = 1 )
            : base( 60, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.exit_item_shop, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemExitItemShopEvent( stepCompletion ).SendInternal();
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
