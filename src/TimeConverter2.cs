using System;

/// <summary>
/// Makes ASN.1 times from a DateTime, to the second.
/// </summary>
internal static class TimeConverter2
{
    public static Projection aysj(DateTime dateTime)
    {
        return new Projection(DateTimeHelper.Normalize(dateTime.ToUniversalTime()));
    }

    public static Projection CreateGeneralized(DateTime dateTime) => aysj(dateTime);

    /// <summary>
    /// A UTCTime: two-digit years, so only 1950 to 2049.
    /// </summary>
    public static UtcTimeValue bndb(DateTime dateTime)
    {
        return new UtcTimeValue(dateTime, 1);
    }

    public static UtcTimeValue CreateUtc(DateTime dateTime) => bndb(dateTime);

    /// <summary>
    /// A UTCTime for years 1950 to 2049, a GeneralizedTime otherwise.
    /// </summary>
    public static CertificateIdentifier ToTime(DateTime dateTime)
    {
        DateTime utc = dateTime.ToUniversalTime();
        return utc.Year < 1950 || utc.Year > 2049 ? aysj(utc) : bndb(utc);
    }
}
