using System;

namespace IxroTec.Models.CanConfiguration.Enums;

/// <summary>
/// The fixed properties of a message kind: custom or preset, the preset's number of signals and
/// its bit rate in kbit/s (both 0 for custom kinds).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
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

    public int BitRate => secondaryValue;

    private void waj(InterfaceKind kind) => interfaceKind = kind;

    private void waj(int primary) => primaryValue = primary;

    private void wak(int secondary) => secondaryValue = secondary;
}
