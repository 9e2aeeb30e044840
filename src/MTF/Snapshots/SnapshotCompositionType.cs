/*
 * What a snapshot includes: the object only or the full scene.
 */
namespace Pelsara.MTF.Snapshots
{
    public enum SnapshotCompositionType
    {
        ObjectOnly,
        FullScene
    }
}
