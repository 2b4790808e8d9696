/*
 * Represents a time with a two-digit year as both its text and a UTC DateTime, built either by
 * parsing text or from a DateTime. Parsing keeps the text exactly as given and converts any offset
 * to UTC. The DateTime constructors normalise to UTC and write YYMMDDhhmmssZ. Equality, hashing
 * and encoding use the text, while ToDateTime resolves the two-digit year, for parsed values only,
 * through jbg.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

internal partial class UtcTimeValue : CertificateIdentifier
{
    private readonly string text;
    private readonly DateTime dateTime;
    private readonly bool fromDateTime;
    private readonly int precision;

    /// <summary>
    /// A null text throws ArgumentNullException, and a text that Parse rejects throws
    /// ArgumentException with the FormatException as its inner exception.
    /// </summary>
    public UtcTimeValue(string text)
    {
        this.text = text ?? throw new ArgumentNullException(StringTable.Get(2071169439));
        try
        {
            dateTime = Parse(text, out precision);
            fromDateTime = false;
        }
        catch (FormatException e)
        {
            throw new ArgumentException(StringTable.Get(2071169418), StringTable.Get(2071169463), e);
        }
    }

    [Obsolete("Use `Asn1UtcTime(DateTime, int)' instead")]
    public UtcTimeValue(DateTime dateTime)
    {
        // Rebinds the parameter to the normalised UTC time so that the field and the text both
        // come from it; Format sets precision to 1.
        dateTime = DateTimeHelper.Normalize(dateTime.ToUniversalTime());
        this.dateTime = dateTime;
        fromDateTime = true;
        text = Format(dateTime, out precision);
    }

    public UtcTimeValue(DateTime dateTime, int precision)
    {
        dateTime = DateTimeHelper.Normalize(dateTime.ToUniversalTime());
        // Validation runs before anything is stored, so a rejected time leaves no instance.
        Validate(dateTime, precision);
        this.dateTime = dateTime;
        fromDateTime = true;
        // The text always carries seconds; with precision 0, Validate has already required them to
        // be 00, so the text still shows the exact time.
        text = Format(dateTime);
        this.precision = precision;
    }

    public override string ToString() => text;

    /// <summary>
    /// The time, with the two-digit year read as the latest year not after twoDigitYearMax.
    /// </summary>
    public DateTime jbg(int twoDigitYearMax)
    {
        // A value built from a DateTime already has its full year, so it is returned unchanged.
        if (fromDateTime)
        {
            return dateTime;
        }
        // Example with twoDigitYearMax 2049: digits 65 give 2065, which is above 2049, so the
        // result is 1965; digits 30 give 2030. AddYears keeps the month and day, but 29 February
        // moved into a non-leap year such as 1900 becomes 28 February.
        int year = dateTime.Year % 100;
        int century = twoDigitYearMax / 100 * 100;
        int fullYear = century + year > twoDigitYearMax ? century - 100 + year : century + year;
        return dateTime.AddYears(fullYear - dateTime.Year);
    }

    /// <summary>
    /// The time with two-digit years in 1950 to 2049.
    /// </summary>
    public DateTime ToDateTime()
    {
        return jbg(2049);
    }

    public DateTime ToDateTime(int twoDigitYearMax)
    {
        return jbg(twoDigitYearMax);
    }

    /// <summary>
    /// Reads YYMMDDhhmm[ss] followed by Z or a +hhmm/-hhmm offset; precision is 1 with seconds,
    /// 0 without. The result is in UTC.
    /// </summary>
    private static DateTime Parse(string text, out int precision)
    {
        string body = text;
        TimeSpan offset = TimeSpan.Zero;
        // A trailing Z means UTC and leaves the offset at zero.
        if (body.EndsWith("Z", StringComparison.Ordinal))
        {
            body = body.Substring(0, body.Length - 1);
        }
        else if (body.Length > 5 && (body[body.Length - 5] == '+' || body[body.Length - 5] == '-'))
        {
            int hours = int.Parse(body.Substring(body.Length - 4, 2), NumberStyles.None, CultureInfo.InvariantCulture);
            int minutes = int.Parse(body.Substring(body.Length - 2, 2), NumberStyles.None, CultureInfo.InvariantCulture);
            offset = new TimeSpan(hours, minutes, 0);
            if (body[body.Length - 5] == '-')
            {
                offset = offset.Negate();
            }
            body = body.Substring(0, body.Length - 5);
        }
        else
        {
            // The text ends in neither form; the public constructor turns this exception into an
            // ArgumentException.
            throw new FormatException("no time zone");
        }
        string format;
        // The remaining length alone picks the format: 12 digits with seconds, 10 without. Any
        // other length fails, including the empty body left by a bare Z.
        if (body.Length == 12)
        {
            format = "yyMMddHHmmss";
            precision = 1;
        }
        else if (body.Length == 10)
        {
            format = "yyMMddHHmm";
            precision = 0;
        }
        else
        {
            throw new FormatException("bad length");
        }
        DateTime local = DateTime.ParseExact(body, format, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
        // Subtracting the offset turns local time into UTC, so the example's 12:30 at +1:30
        // becomes 11:00.
        return DateTime.SpecifyKind(local - offset, DateTimeKind.Utc);
    }

    /// <summary>
    /// The DER text: YYMMDDhhmmssZ, with second precision.
    /// </summary>
    private static string Format(DateTime dateTime, out int precision)
    {
        precision = 1;
        return Format(dateTime);
    }

    private static string Format(DateTime dateTime)
    {
        // The invariant culture keeps the digits and calendar fixed whatever the current culture
        // is.
        return dateTime.ToString("yyMMddHHmmss", DateTimeFormatInfo.InvariantInfo) + "Z";
    }

    /// <summary>
    /// The year must be in 1950 to 2049, and a time given to the minute must have no seconds.
    /// </summary>
    private static void Validate(DateTime dateTime, int precision)
    {
        // These are the years that ToDateTime's default window maps back, so a written two-digit
        // year reads back as the same year.
        if (dateTime.Year < 1950 || dateTime.Year > 2049)
        {
            throw new ArgumentOutOfRangeException(nameof(dateTime));
        }
        if (precision < 0 || precision > 1 || (precision == 0 && dateTime.Second != 0))
        {
            throw new ArgumentOutOfRangeException(nameof(precision));
        }
    }

    public override bool Matches(CertificateIdentifier other)
    {
        // Text, not the instant, decides: 2401151100Z and 2401151230+0130 name the same time but
        // do not match.
        return other is UtcTimeValue time && time.text == text;
    }

    public override int ComputeHashCode()
    {
        return text.GetHashCode();
    }

    internal override void EncodeTo(Stream output)
    {
        // Writes the stored text unchanged as ASCII under tag 0x17, the ASN.1 UTCTime tag, so a
        // parsed offset form is encoded as received.
        WriteElement(output, 0x17, Encoding.ASCII.GetBytes(text));
    }

    internal sealed partial class UtcTimeTypeHolder : ValueProvider
    {
        /// <summary>
        /// One shared instance.
        /// </summary>
        internal static readonly ValueProvider Instance = new UtcTimeTypeHolder();
    }
}
