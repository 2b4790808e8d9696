/// <summary>
/// A unit system with no instance state. Both GetUnit methods return PerSecond as the base unit.
/// Each descriptor has a short code, two TextTables texts and, for all but PerSecond, two further
/// numbers. The first of those is 1/60 for PerMinute, 1/3600 for PerHour and 0.45359237 for Pound.
/// PoundPerMinute's is 0.45359237 / 60 = 0.0075598728…, and PoundPerHour's is 0.45359237 / 3600 =
/// 0.0001259978…. DisplayName comes from TextTables, and ToString returns it.
/// </summary>
internal readonly struct KindBinary : IUnitSystem<KindBinary>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => PerSecond;

    IUnitDescriptor<KindBinary> IUnitSystem<KindBinary>.GetUnit2() => PerSecond;

    public static readonly Descriptor5<KindBinary> PerSecond
        = new Descriptor5<KindBinary>((ShortCode)70, TextTables.wfg(2028562305), TextTables.wfg(1143156429));

    public static readonly Descriptor5<KindBinary> PerMinute
        = new Descriptor5<KindBinary>((ShortCode)76, TextTables.wfg(1493573600), TextTables.wfg(900735960), 0.016666666666666666, 0);

    public static readonly Descriptor5<KindBinary> PerHour
        = new Descriptor5<KindBinary>((ShortCode)75, TextTables.wfg(255887594), TextTables.wfg(1336406925), 0.0002777777777777778, 0);

    public static readonly Descriptor5<KindBinary> PerMilli
        = new Descriptor5<KindBinary>((ShortCode)71, TextTables.wfg(1548299178), TextTables.wfg(1730366090), 0.001, -3);

    public static readonly Descriptor5<KindBinary> PoundPerHour
        = new Descriptor5<KindBinary>((ShortCode)72, TextTables.wfg(1303950329), TextTables.wfg(160188001), 0.00012599788055555556, -4);

    public static readonly Descriptor5<KindBinary> PoundPerMinute
        = new Descriptor5<KindBinary>((ShortCode)73, TextTables.wfg(1712051973), TextTables.wfg(395968085), 0.007559872833333333, -2);

    public static readonly Descriptor5<KindBinary> Pound
        = new Descriptor5<KindBinary>((ShortCode)74, TextTables.wfg(333464250), TextTables.wfg(25232921), 0.45359237, 0);

    public string DisplayName
    {
        get
        {
            return TextTables.wfg(715293412);
        }
    }

    public override string ToString()
    {
        return DisplayName;
    }
}
