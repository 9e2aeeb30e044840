/*
 * Reports tutorial step 11, the go_kitchen click, which is the lowest step number in the buy_food
 * stage; TutorialEvent adds the five parameters.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodGoKitchenEvent : TutorialEvent
    {
        public BuyFoodGoKitchenEvent( float stepCompletion = 1 )
            : base( 11, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.go_kitchen, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodGoKitchenEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// The call goes to Send(1), which reports completion 1, the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
