namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 53 is a flag step named tamatown, in the buy_town_item level.
    /// </summary>
    public class BuyTownItemTamatownEvent : TutorialEvent
    {
        public BuyTownItemTamatownEvent( float stepCompletion = 1 )
            : base( 53, AnalyticsFTUEStepLevel.buy_town_item, AnalyticsFTUEStepName.tamatown, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BuyTownItemTamatownEvent( stepCompletion ).SendInternal();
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
