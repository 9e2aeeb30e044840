namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 54 is a click step named swip_tamatown, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemSwipTamatownEvent : TutorialEvent
    {
        public BuyTownItemSwipTamatownEvent( float stepCompletion = 1 )
            : base( 54, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.swip_tamatown, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemSwipTamatownEvent( stepCompletion ).SendInternal();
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
