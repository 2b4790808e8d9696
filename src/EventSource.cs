internal readonly struct EventSource : IUnitSystem<EventSource>, IUnitProvider
{
    /// <summary>
    /// Seconds is the base unit; the other factors are counts of seconds, so one fortnight is 14 *
    /// 86400 = 1209600.
    /// </summary>
    public static readonly ave<EventSource> Seconds = new ave<EventSource>(hay.Seconds, TextTables.wfg(1130796751), TextTables.wfg(207698705));

    public static readonly ave<EventSource> Minutes = new ave<EventSource>(hay.Minutes, TextTables.wfg(1509055798), TextTables.wfg(1543506191), 60.0, 3);

    public static readonly ave<EventSource> Hours = new ave<EventSource>(hay.Hours, TextTables.wfg(192473482), TextTables.wfg(645038505), 3600.0, 5);

    public static readonly ave<EventSource> Days = new ave<EventSource>(hay.Days, TextTables.wfg(117761646), TextTables.wfg(701214093), 86400.0, 6);

    public static readonly ave<EventSource> Fortnights = new ave<EventSource>(hay.Fortnights, TextTables.wfg(776265976), TextTables.wfg(775531559), 1209600.0, 6);

    public static readonly ave<EventSource> Milliseconds = new ave<EventSource>(hay.Milliseconds, TextTables.wfg(112682917), mo.Milli);

    public static readonly ave<EventSource> Microseconds = new ave<EventSource>(hay.Microseconds, TextTables.wfg(702141168), mo.Micro);

    public string DisplayName => TextTables.wfg(1292925408);

    public override string ToString() => DisplayName;
}
