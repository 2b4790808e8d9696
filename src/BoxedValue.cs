/*
 * Slot that holds null or a boxed value type; any other object throws ArgumentException.
 */
using System;

internal sealed class BoxedValue : ValueSlot {
    private object value;
    public BoxedValue(object value) : base(25) {
        if (value != null && !(value is System.ValueType)) {
            throw new System.ArgumentException();
        }
        this.value = value;
    }
}
