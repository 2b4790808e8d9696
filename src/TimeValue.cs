/*
 * Wraps a certificate time as either a UtcTimeValue, printed with a two-digit year, or a
 * Projection, printed with a four-digit year; any other kind makes ToString throw.
 */
#nullable enable
using System;
using System.Globalization;

internal sealed class TimeValue : AdapterBase, ICertificateStore
{
	public TimeValue(Projection projection)
	{
		time = projection ?? throw new ArgumentNullException("time");
	}

	public TimeValue(UtcTimeValue utcTime)
	{
		if (utcTime == null)
		{
			throw new ArgumentNullException("time");
		}
		utcTime.jbg(2049);
		time = utcTime;
	}

	public TimeValue(DateTime dateTime)
	{
		// Converted to UTC first, so the year test uses the UTC year; a local time near New Year
		// can fall in a different year.
		DateTime dateTime2 = dateTime.ToUniversalTime();
		// Years 1950 through 2049 use bndb and all others use aysj; for example 2049-12-31 goes to
		// bndb and 2050-01-01 to aysj.
		if (dateTime2.Year < 1950 || dateTime2.Year > 2049)
		{
			time = TimeConverter2.aysj(dateTime2);
			return;
		}
		time = TimeConverter2.bndb(dateTime2);
	}

	public override string ToString()
	{
		UtcTimeValue? utcTime = this.time as UtcTimeValue;
		if (utcTime != null)
		{
			// jbg(2049) is applied before formatting, and the Z suffix is a literal character.
			return utcTime.jbg(2049).ToString("yyMMddHHmmss\\Z", DateTimeFormatInfo.InvariantInfo);
		}
		Projection? projection = this.time as Projection;
		if (projection != null)
		{
			return projection.bmps().ToString("yyyyMMddHHmmss\\Z", DateTimeFormatInfo.InvariantInfo);
		}
		throw new InvalidOperationException();
	}

	private readonly CertificateIdentifier time;
}
