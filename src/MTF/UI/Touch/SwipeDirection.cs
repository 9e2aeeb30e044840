/*
 * Touch swipe directions; None is 0, so Left is 1 here.
 */
namespace Pelsara.MTF.UI.Touch
{
  public enum SwipeDirection
  {
    None,
    Left,
    Right,
    Down,
    Up
  }
}
