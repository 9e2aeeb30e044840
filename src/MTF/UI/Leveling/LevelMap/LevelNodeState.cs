/*
 * Level map node states: unlocked, current or locked.
 */
namespace Pelsara.MTF.UI.Leveling.LevelMap
{
    public enum LevelNodeState
    {
        Unlocked,
        Current,
        Locked
    }
}
