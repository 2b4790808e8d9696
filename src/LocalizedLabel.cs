/// <summary>
/// Unit-system value type whose base unit is Primary, coded Newton. Secondary is coded PoundForce
/// and is given 4.44822 and 1 as extra descriptor arguments.
/// </summary>
internal readonly struct LocalizedLabel : IUnitSystem<LocalizedLabel>, IUnitProvider {
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Primary;

    /// <summary>
    /// Both interface unit getters return Primary.
    /// </summary>
    IUnitDescriptor<LocalizedLabel> IUnitSystem<LocalizedLabel>.GetUnit2() => Primary;

    public static readonly Descriptor5<LocalizedLabel> Primary = new Descriptor5<LocalizedLabel>(ShortCode.Newton, TextTables.Get(2021331106), TextTables.Get(255286691));
    public static readonly Descriptor5<LocalizedLabel> Secondary = new Descriptor5<LocalizedLabel>(ShortCode.PoundForce, TextTables.Get(113742608), TextTables.Get(605854864), 4.44822, 1);
    public string DisplayName {
        get {
            // Fixed text, the same for every instance, which ToString also returns.
            return TextTables.Get(250545705);
        }
    }
    public override string ToString() {
        return DisplayName;
    }
}
