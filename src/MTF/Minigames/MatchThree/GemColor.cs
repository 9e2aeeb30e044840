/*
 * The five gem colors in match-three.
 */
namespace Pelsara.MTF.Minigames.MatchThree
{
    public enum GemColor
    {
        Blue,
        Green,
        Orange,
        Pink,
        Yellow
    }
}
