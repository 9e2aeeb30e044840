/*
 * Reports tutorial step 13, the click_plate click of the buy_food stage, whose steps in these
 * classes are numbered 11 to 17.
 */
namespace Pelsara.MTF.Analytics
{
    public class BuyFoodClickPlateEvent : TutorialEvent
    {
        public BuyFoodClickPlateEvent( float stepCompletion = 1 )
            : base( 13, AnalyticsFTUEStepLevel.buy_food, AnalyticsFTUEStepName.click_plate, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyFoodClickPlateEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// With no argument, completion is 1, matching the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}
