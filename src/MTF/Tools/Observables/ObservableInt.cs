using System;
using UnityEngine;

namespace Pelsara.MTF.Tools.Observables
{
    /// <summary>
    /// An int whose changes are announced. Only the value is saved; listeners are not.
    /// </summary>
    [Serializable]
    public class ObservableInt : IObservableInt
    {
        [SerializeField] private int value;

        public event IntChangeDelegate OnValueChangeEvent;
        public event IntChangeDelegate OnValueAddEvent;
        public event IntChangeDelegate OnValueSubtractEvent;

        public ObservableInt()
        {
        }

        public ObservableInt(int value)
        {
            this.value = value;
        }

        public int Value
        {
            get { return value; }
        }

        /// <summary>
        /// Returns false, and tells no one, when the value does not change.
        /// </summary>
        public bool Set(int newValue)
        {
            int previousValue = value;
            if (newValue == previousValue)
            {
                return false;
            }

            value = newValue;
            int change = newValue - previousValue;
            if (change > 0)
            {
                OnValueAddEvent?.Invoke(previousValue, newValue, change);
            }
            else
            {
                OnValueSubtractEvent?.Invoke(previousValue, newValue, change);
            }
            OnValueChangeEvent?.Invoke(previousValue, newValue, change);
            return true;
        }

        public bool Add(int amount)
        {
            return Set(value + amount);
        }

        public bool Subtract(int amount)
        {
            return Set(value - amount);
        }

        /// <summary>
        /// The same object seen through the read-only interface.
        /// </summary>
        public IObservableReadOnlyInt AsReadOnly()
        {
            return this;
        }
    }
}
