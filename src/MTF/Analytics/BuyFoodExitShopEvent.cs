/*
 * Reports tutorial step 17, the exit_shop click, which is the highest step number among the
 * buy_food classes; only completion is supplied by the caller.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodExitShopEvent : TutorialEvent
    {
        public BuyFoodExitShopEvent( float stepCompletion = 1 )
            : base( 17, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.exit_shop, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodExitShopEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// The call goes to Send(1), which reports the step at completion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
