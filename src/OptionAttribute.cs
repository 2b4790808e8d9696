using System;

public sealed partial class OptionAttribute : Attribute
{
    private InterfaceKind interfaceKind;
    private int primaryValue;
    private int secondaryValue;

    /// <summary>
    /// Primary and secondary default to zero when omitted.
    /// </summary>
    public OptionAttribute(InterfaceKind kind, int primary = 0, int secondary = 0)
    {
        waj(kind);
        waj(primary);
        wak(secondary);
    }
}
