/*
 * Pairs a DataSource2 value with a critical flag, taken from a bool or from a non-null FlagState,
 * and rejects a null value. Equality needs both values to match and both flags to be the same.
 */
using System;

internal sealed partial class ValueWrapper
{
    private readonly bool critical;
    private readonly DataSource2 value;

    public ValueWrapper(FlagState critical, DataSource2 value)
    {
        if (critical == null)
            throw new ArgumentNullException(StringTable.Get(2071109990));
        this.critical = critical.IsTrue();
        this.value = value ?? throw new ArgumentNullException(StringTable.Get(2071109917));
    }

    public ValueWrapper(bool critical, DataSource2 value)
    {
        this.critical = critical;
        this.value = value ?? throw new ArgumentNullException(StringTable.Get(2071109896));
    }

    public DataSource2 Value
    {
        get { return value; }
    }

    public override int GetHashCode()
    {
        int hash = Value.GetHashCode();
        // Non-critical wrappers use the bitwise complement, so 5 becomes -6; equal values with
        // different flags thus usually hash apart, in line with Equals.
        if (!IsCritical())
            return ~hash;
        return hash;
    }

    public override bool Equals(object obj)
    {
        ValueWrapper other = obj as ValueWrapper;
        if (other == null)
            return false;
        if (Value.Matches(other.Value))
            return IsCritical() == other.IsCritical();
        return false;
    }

    public bool IsCritical()
    {
        return critical;
    }

    /// <summary>
    /// GetFlag, GetLabel and ajde all return the same critical flag as IsCritical.
    /// </summary>
    public bool GetFlag() => critical;

    public bool GetLabel() => critical;

    public bool ajde() => critical;
}
