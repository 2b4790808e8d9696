/// <summary>
/// A unit system whose base unit, Standard, is what both explicit interface GetUnit members return.
/// Extended is a second descriptor, built with two extra numeric arguments.
/// </summary>
internal readonly struct CipherSuiteKind : IUnitSystem<CipherSuiteKind>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Standard;

    IUnitDescriptor<CipherSuiteKind> IUnitSystem<CipherSuiteKind>.GetUnit2() => Standard;

    /// <summary>
    /// Both GetUnit members return this field, so any change to Standard changes the base unit
    /// reported through both interfaces.
    /// </summary>
    public static readonly Descriptor5<CipherSuiteKind> Standard = new Descriptor5<CipherSuiteKind>(
        ShortCode.Standard,
        TextTables.Decode(493120948),
        TextTables.Decode(473308344));

    public static readonly Descriptor5<CipherSuiteKind> Extended = new Descriptor5<CipherSuiteKind>(
        ShortCode.Extended,
        TextTables.Decode(1742196452),
        TextTables.Decode(549449452),
        1.3558179483314003,
        0);

    public string DisplayName { get => TextTables.Decode(1678851548); }

    /// <summary>
    /// Every value of the struct prints the same decoded text, because DisplayName reads no
    /// instance state.
    /// </summary>
    public override string ToString()
    {
        string name = DisplayName;
        return name;
    }
}
