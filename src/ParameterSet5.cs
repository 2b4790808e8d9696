/*
 * Holds five integer settings that start at fixed defaults, and compares sets by value. Equals and
 * GetHashCode both use all five values, so equal sets hash alike.
 */
using System;

internal sealed partial class ParameterSet5 : IEquatable<ParameterSet5>
{
    private int param1 = 255;
    private int param2 = 12;
    private int param3 = 96;
    private int param4 = 10;
    private int param5 = 4;

    public ParameterSet5()
    {
    }

    /// <summary>
    /// Default is a fresh instance, so it equals any set that still holds the five initial values.
    /// </summary>
    private static readonly ParameterSet5 Default = new ParameterSet5();

    public override bool Equals(object obj) => AreEqual(this, obj as ParameterSet5);

    public bool Equals(ParameterSet5 other) => AreEqual(this, other);

    public override int GetHashCode()
    {
        // Folds in each value by adding it and multiplying by a fixed constant; in unchecked
        // arithmetic the products wrap instead of throwing.
        int hash = -8832819;
        hash = (hash + GetParam1().GetHashCode()) * -1521134295;
        hash = (hash + GetParam2().GetHashCode()) * -1521134295;
        hash = (hash + GetParam3().GetHashCode()) * -1521134295;
        hash = (hash + GetParam4().GetHashCode()) * -1521134295;
        return hash + GetParam5().GetHashCode();
    }

    public int GetParam1() => param1;

    public int GetParam2() => param2;

    public int GetParam3() => param3;

    public int GetParam4() => param4;

    public int GetParam5() => param5;

    private static bool AreEqual(ParameterSet5 a, ParameterSet5 b)
    {
        // The same reference, including both being null, counts as equal; if exactly one is null,
        // the result is false.
        if (ReferenceEquals(a, b))
            return true;
        if (a is null || b is null)
            return false;
        return a.param1 == b.param1 && a.param2 == b.param2 && a.param3 == b.param3 && a.param4 == b.param4 && a.param5 == b.param5;
    }
}
