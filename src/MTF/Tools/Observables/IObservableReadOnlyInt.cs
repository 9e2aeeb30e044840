/*
 * Read-only observable integer raising events on change, add and subtract.
 */
namespace Pelsara.MTF.Tools.Observables
{
    /// <summary>
    /// Handlers get the previous value, the new value and the change.
    /// </summary>
    public delegate void IntChangeDelegate(int previousValue, int newValue, int change);

    public interface IObservableReadOnlyInt
    {
        event IntChangeDelegate OnValueChangeEvent;
        event IntChangeDelegate OnValueAddEvent;
        event IntChangeDelegate OnValueSubtractEvent;

        int Value { get; }
    }
}
