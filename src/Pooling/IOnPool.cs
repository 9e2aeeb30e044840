/*
 * Callback run when an object is returned to the pool.
 */
namespace Pelsara.Pooling
{
    public interface IOnPool
    {
        void OnPool();
    }
}
