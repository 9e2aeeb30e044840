/*
 * Snapshot sizes with explicit values, so (int)SnapshotSize.Medium is 256.
 */
namespace Pelsara.MTF.Snapshots
{
    public enum SnapshotSize
    {
        Tiny = 96,
        Small = 128,
        Medium = 256,
        Large = 512,
    }
}
