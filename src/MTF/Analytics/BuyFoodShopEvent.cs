/*
 * Reports tutorial step 14, the shop flag of the buy_food stage, as a TutorialEvent whose
 * completion defaults to 1.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodShopEvent : TutorialEvent
    {
        public BuyFoodShopEvent( float stepCompletion = 1 )
            : base( 14, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.shop, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodShopEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which gives the same completion as the constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
