/*
 * The update phase a routine is stepped in: normal, fixed, end-of-frame.
 */
namespace Pelsara.Framework.Routines
{
    public enum UpdateType
    {
        Normal,
        Fixed,
        EndOfFrame
    }
}
