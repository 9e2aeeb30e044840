/*
 * Reports tutorial step 16, the shopping_done flag in the buy_food stage, with only the completion
 * value left to the caller.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodShoppingDoneEvent : TutorialEvent
    {
        public BuyFoodShoppingDoneEvent( float stepCompletion = 1 )
            : base( 16, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.shopping_done, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodShoppingDoneEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which builds the event with completion 1 and sends it.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
