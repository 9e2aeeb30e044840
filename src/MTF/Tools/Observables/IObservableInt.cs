/*
 * Writable observable integer with set, add and subtract.
 */
namespace Pelsara.MTF.Tools.Observables
{
    public interface IObservableInt : IObservableReadOnlyInt
    {
        bool Set(int newValue);
        bool Add(int amount);
        bool Subtract(int amount);
        /// <summary>
        /// Gives a view limited to the read-only interface.
        /// </summary>
        IObservableReadOnlyInt AsReadOnly();
    }
}
