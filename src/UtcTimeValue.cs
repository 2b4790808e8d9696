using System;

internal partial class UtcTimeValue : CertificateIdentifier
{
    private readonly string text;
    private readonly DateTime dateTime;
    private readonly bool fromDateTime;
    private readonly int precision;

    public UtcTimeValue(string text)
    {
        // Null text is rejected before parsing, so this constructor never leaves text null.
        this.text = text ?? throw new ArgumentNullException(StringTable.Get(2071169439));
        try
        {
            dateTime = Parse(text, out precision);
            fromDateTime = false;
        }
        catch (FormatException e)
        {
            // Parse failures come out as ArgumentException, with the FormatException kept as the
            // inner exception.
            throw new ArgumentException(StringTable.Get(2071169418), StringTable.Get(2071169463), e);
        }
    }

    [Obsolete("Use `Asn1UtcTime(DateTime, int)' instead")]
    public UtcTimeValue(DateTime dateTime)
    {
        // Converts to UTC before normalizing, so the stored instant and its text are UTC whatever
        // the input Kind.
        dateTime = DateTimeHelper.Normalize(dateTime.ToUniversalTime());
        this.dateTime = dateTime;
        fromDateTime = true;
        text = Format(dateTime, out precision);
    }

    public UtcTimeValue(DateTime dateTime, int precision)
    {
        dateTime = DateTimeHelper.Normalize(dateTime.ToUniversalTime());
        // The normalized value is checked against precision before any field is set.
        Validate(dateTime, precision);
        this.dateTime = dateTime;
        fromDateTime = true;
        // This Format overload returns no precision, so precision comes from the argument.
        text = Format(dateTime);
        this.precision = precision;
    }

    public override string ToString() => text;

    internal sealed partial class UtcTimeTypeHolder : ValueProvider
    {
        internal static readonly ValueProvider Instance = new UtcTimeTypeHolder();
    }
}
