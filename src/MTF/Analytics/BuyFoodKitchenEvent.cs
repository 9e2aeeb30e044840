/*
 * Reports tutorial step 12, the kitchen flag in the buy_food stage, with a fixed step, stage, name
 * and UI type passed to TutorialEvent.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodKitchenEvent : TutorialEvent
    {
        public BuyFoodKitchenEvent( float stepCompletion = 1 )
            : base( 12, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.kitchen, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodKitchenEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() is the same as Send(1), so it reports the step at completion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
