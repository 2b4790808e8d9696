using System;

internal sealed partial class ParameterSet5 : IEquatable<ParameterSet5>
{
    /// <summary>
    /// These defaults apply to every new instance, including the shared Default.
    /// </summary>
    private int param1 = 255;
    private int param2 = 12;
    private int param3 = 96;
    private int param4 = 10;
    private int param5 = 4;

    public ParameterSet5()
    {
    }

    private static readonly ParameterSet5 Default = new ParameterSet5();

    /// <summary>
    /// Any object that is not a ParameterSet5 becomes null before it reaches AreEqual.
    /// </summary>
    public override bool Equals(object obj) => AreEqual(this, obj as ParameterSet5);

    public bool Equals(ParameterSet5 other) => AreEqual(this, other);

    public override int GetHashCode()
    {
        // Each getter's hash is folded in with a multiply. Overflow wraps, so the result may be
        // negative.
        int hash = -8832819;
        hash = (hash + GetParam1().GetHashCode()) * -1521134295;
        hash = (hash + GetParam2().GetHashCode()) * -1521134295;
        hash = (hash + GetParam3().GetHashCode()) * -1521134295;
        hash = (hash + GetParam4().GetHashCode()) * -1521134295;
        return hash + GetParam5().GetHashCode();
    }
}
