/*
 * How a window is treated by navigation history.
 */
namespace Pelsara.Framework.UserInterface
{
    public enum HistoryMode
    {
        Normal,
        IgnoreInLayer,
        Ignore,
        IgnoreInGroup
    }
}
