/*
 * Callback run when an object is spawned.
 */
namespace Pelsara.Pooling
{
    public interface IOnSpawn
    {
        void OnSpawn();
    }
}
