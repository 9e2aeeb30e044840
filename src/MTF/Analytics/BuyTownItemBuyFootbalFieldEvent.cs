/*
 * Reports the buy_footbal_field tutorial step; the parameterless Send reports it as fully
 * completed, with a completion of 1.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 58 is a click step named buy_footbal_field, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemBuyFootbalFieldEvent : TutorialEvent
    {
        public BuyTownItemBuyFootbalFieldEvent( float stepCompletion = 1 )
            : base( 58, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.buy_footbal_field, stepCompletion,
                UIType.click )
        {
        }


        /// <summary>
        /// Hides TutorialEvent.Send, so the step number, level, name and UI type sent are this
        /// class's own.
        /// </summary>
        public static new void Send( float stepCompletion )
        {
            new BuyTownItemBuyFootbalFieldEvent( stepCompletion ).SendInternal();
        }


        public static new void Send()
        {
            Send( 1 );
        }
    }
}
