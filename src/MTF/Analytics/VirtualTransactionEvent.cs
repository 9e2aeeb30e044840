/*
 * Reports one movement of in-game currency or goods with twelve parameters: an ID, a type from a
 * fixed list of eleven, in and out counts for coins, diamonds, items and food, and the item and
 * food names. Every count is added as given, with In and Out kept separate and never netted.
 */
namespace Pelsara.MTF.Analytics
{
    public class VirtualTransactionEvent : AnalyticsEvent
    {
        public enum VirtualTransactionType
        {
            match_three,
            band_practice,
            planet_hop,
            free_gift,
            level_up,
            daily_challenge,
            bathing,
            collect_poo,
            buy_item,
            buy_food,
            memorable_moment
        }


        /// <summary>
        /// For example, coinsOut 50, foodIn 1, foodName "apple" and zeros everywhere else report
        /// fifty coins out and one food in. Nothing here nets In against Out or checks that the
        /// counts are positive.
        /// </summary>
        public VirtualTransactionEvent( string virtualTransactionID, VirtualTransactionType virtualTransactionType,

            int coinsIn, int coinsOut, int diamondsIn, int diamondsOut, int itemIn, int itemOut, string itemName,
            int foodIn, int foodOut, string foodName )
            : base( AnalyticsEventName.virtualTransaction.ToString() )
        {
            AddParam( AnalyticsEventParamName.virtualTransactionID.ToString(), virtualTransactionID );
            AddParam( AnalyticsEventParamName.virtualTransactionType.ToString(), virtualTransactionType );

            AddParam( AnalyticsEventParamName.coinsIn.ToString(), coinsIn );
            AddParam( AnalyticsEventParamName.coinsOut.ToString(), coinsOut );
            AddParam( AnalyticsEventParamName.diamondsIn.ToString(), diamondsIn );
            AddParam( AnalyticsEventParamName.diamondsOut.ToString(), diamondsOut );
            AddParam( AnalyticsEventParamName.itemIn.ToString(), itemIn );
            AddParam( AnalyticsEventParamName.itemOut.ToString(), itemOut );
            AddParam( AnalyticsEventParamName.itemName.ToString(), itemName );
            AddParam( AnalyticsEventParamName.foodIn.ToString(), foodIn );
            AddParam( AnalyticsEventParamName.foodOut.ToString(), foodOut );
            AddParam( AnalyticsEventParamName.foodName.ToString(), foodName );
        }


        /// <summary>
        /// Send takes the same twelve arguments in the same order; eight of them are adjacent ints,
        /// so misordering them still compiles.
        /// </summary>
        public static new void Send( string virtualTransactionID, VirtualTransactionType virtualTransactionType,

            int coinsIn, int coinsOut, int diamondsIn, int diamondsOut, int itemIn, int itemOut, string itemName,
            int foodIn, int foodOut, string foodName )
        {
            new VirtualTransactionEvent( virtualTransactionID, virtualTransactionType, coinsIn, coinsOut, diamondsIn,
                diamondsOut, itemIn, itemOut, itemName, foodIn, foodOut, foodName ).SendInternal();
        }
    }
}
