/*
 * Holds a time as either a UTC time value or a generalized time, and formats it as text. From a
 * DateTime it converts to UTC first. ToString uses a different pattern for each form and throws
 * InvalidOperationException for anything else.
 */
using System;
using System.Globalization;

internal sealed partial class TimeWrapper : AdapterBase, ICertificateStore
{
    private readonly CertificateIdentifier time;

    public TimeWrapper(Projection time)
    {
        this.time = time ?? throw new ArgumentNullException(StringTable.Get(2071111037));
    }

    public TimeWrapper(UtcTimeValue time)
    {
        if (time == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071111016));
        }
        // The result is discarded, so the call only makes a value that fails conversion throw here
        // instead of later.
        time.ToDateTime(2049);
        this.time = time;
    }

    public TimeWrapper(DateTime date)
    {
        DateTime utc = date.ToUniversalTime();
        // Years 1950 to 2049 become UTC time. For example 2049 stays UTC time, while 2050 or 1949
        // becomes generalized time.
        if (utc.Year < 1950 || utc.Year > 2049)
        {
            time = TimeConverter2.CreateGeneralized(utc);
            return;
        }
        time = TimeConverter2.CreateUtc(utc);
    }

    public override string ToString()
    {
        if (time is UtcTimeValue utcTime)
        {
            return utcTime.ToDateTime(2049).ToString(StringTable.Get(2071194731), DateTimeFormatInfo.InvariantInfo);
        }
        if (time is Projection generalized)
        {
            return generalized.ToDateTime().ToString(StringTable.Get(2071167703), DateTimeFormatInfo.InvariantInfo);
        }
        throw new InvalidOperationException();
    }
}
