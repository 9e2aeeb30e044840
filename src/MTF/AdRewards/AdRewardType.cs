/*
 * Kinds of ad reward: coins, diamonds or food.
 */
namespace Pelsara.MTF.AdRewards
{
    public enum AdRewardType
    {
        Coins,
        Diamonds,
        Food
    }
}
