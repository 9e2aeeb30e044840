/*
 * Reports tutorial step 15, the buy_apple click in the buy_food stage; step, stage, name and UI
 * type are fixed, and only completion comes from the caller.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodBuyAppleEvent : TutorialEvent
    {
        public BuyFoodBuyAppleEvent( float stepCompletion = 1 )
            : base( 15, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.buy_apple, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodBuyAppleEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which builds the event with completion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
