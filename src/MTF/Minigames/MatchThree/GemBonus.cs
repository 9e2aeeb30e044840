/*
 * Special bonus carried by a match-three gem.
 */
namespace Pelsara.MTF.Minigames.MatchThree
{
    public enum GemBonus
    {
        None,
        LineClearHorizontal,
        LineClearVertical,
        Bomb,
        ColorBomb
    }
}
