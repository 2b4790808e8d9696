/// <summary>
/// Defines a time unit system whose units are all measured in seconds, the unit both interface
/// GetUnit methods return. Minutes, Hours, Days and Fortnights carry a factor in seconds (60, 3600,
/// 86400 and 1209600, that is 14 × 86400) plus a further integer argument, while Milliseconds and
/// Microseconds are built from mo.Milli and mo.Micro instead of a factor. The struct holds no
/// instance fields, so every value behaves alike and DisplayName and ToString return one fixed
/// text.
/// </summary>
internal readonly struct EventSource : IUnitSystem<EventSource>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Seconds;

    IUnitDescriptor<EventSource> IUnitSystem<EventSource>.GetUnit2() => Seconds;

    public static readonly Descriptor5<EventSource> Seconds = new Descriptor5<EventSource>(ShortCode.Seconds, TextTables.wfg(1130796751), TextTables.wfg(207698705));

    public static readonly Descriptor5<EventSource> Minutes = new Descriptor5<EventSource>(ShortCode.Minutes, TextTables.wfg(1509055798), TextTables.wfg(1543506191), 60.0, 3);

    public static readonly Descriptor5<EventSource> Hours = new Descriptor5<EventSource>(ShortCode.Hours, TextTables.wfg(192473482), TextTables.wfg(645038505), 3600.0, 5);

    public static readonly Descriptor5<EventSource> Days = new Descriptor5<EventSource>(ShortCode.Days, TextTables.wfg(117761646), TextTables.wfg(701214093), 86400.0, 6);

    public static readonly Descriptor5<EventSource> Fortnights = new Descriptor5<EventSource>(ShortCode.Fortnights, TextTables.wfg(776265976), TextTables.wfg(775531559), 1209600.0, 6);

    public static readonly Descriptor5<EventSource> Milliseconds = new Descriptor5<EventSource>(ShortCode.Milliseconds, TextTables.wfg(112682917), mo.Milli);

    public static readonly Descriptor5<EventSource> Microseconds = new Descriptor5<EventSource>(ShortCode.Microseconds, TextTables.wfg(702141168), mo.Micro);

    public string DisplayName => TextTables.wfg(1292925408);

    public override string ToString() => DisplayName;
}
