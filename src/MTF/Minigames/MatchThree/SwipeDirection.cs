/*
 * Match-three swipe directions; Left is 0, unlike the touch enum.
 */
namespace Pelsara.MTF.Minigames.MatchThree
{
    public enum SwipeDirection
    {
        Left,
        Up,
        Right,
        Down
    }
}
