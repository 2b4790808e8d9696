/*
 * A named setting whose default applies until a value is set, with a change event that listeners
 * join and leave through the two methods.
 */
using System;

internal class ValueBase<T>
{
    public string Name;
    public string Description;
    public T DefaultValue;

    private T currentValue;
    /// <summary>
    /// hasValue tells a value set equal to the default apart from no value set, and once set it
    /// stays set.
    /// </summary>
    private bool hasValue;

    private event Action<ValueBase<T>> Changed;

    public void AddChangedListener(Action<ValueBase<T>> listener) => Changed += listener;

    public void RemoveChangedListener(Action<ValueBase<T>> listener) => Changed -= listener;

    public virtual T Value
    {
        get => hasValue ? currentValue : DefaultValue;
        set
        {
            // previous is read before the store, so while unset it is the default; setting 5 when
            // DefaultValue is 5 marks the value as set without raising Changed. object.Equals
            // handles null on either side.
            T previous = Value;
            hasValue = true;
            currentValue = value;
            // Changed fires only when the previous value actually differs from the new one.
            if (Equals(previous, value))
            {
                return;
            }
            Changed?.Invoke(this);
        }
    }
}
