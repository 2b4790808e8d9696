/*
 * Six XML-serializable coefficients, parsed from either two or six tokens, with defaults of 1 for
 * B and F and 0 for the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

public sealed class ConversionCoefficients
{
	[XmlAttribute]
	[DefaultValue(0.0)]
	public double CoefficientA;

	[XmlAttribute]
	[DefaultValue(1.0)]
	public double CoefficientB;

	[XmlAttribute]
	[DefaultValue(0.0)]
	public double CoefficientC;

	[XmlAttribute]
	[DefaultValue(0.0)]
	public double CoefficientD;

	[XmlAttribute]
	[DefaultValue(0.0)]
	public double CoefficientE;

	[XmlAttribute]
	[DefaultValue(1.0)]
	public double CoefficientF;

	public ConversionCoefficients()
	{
		// Matches the DefaultValue attributes, so a deserialized object whose XML lacks those
		// attributes still holds 1.
		CoefficientB = (CoefficientF = 1);
	}

	internal ConversionCoefficients(ParserContext context, SourceLocation location, List<string> tokens, int index, int count)
		: this()
	{
		// Two tokens give a divisor and a factor, six give every coefficient in order, and any
		// other count throws with the count as its message.
		switch (count)
		{
		case 2:
		{
			double divisor = ParserContext.ParseDouble(tokens[index++]);
			// A zero divisor reports a warning and returns, leaving every coefficient at its
			// default.
			if (divisor == 0.0)
			{
				context.Report(new Diagnostic(location, App.Charting.MessageSeverity.Warning, Resources3.DivisorIsZero()));
				return;
			}
			CoefficientB = 1.0 / divisor;
			double factor = ParserContext.ParseDouble(tokens[index++]);
			// E.g. tokens 4 and 2: B = 0.25, then C = -0.25 / 2 = -0.125; a factor of 0 leaves C
			// at 0.
			CoefficientC = ((factor != 0.0) ? (-CoefficientB / factor) : 0.0);
			break;
		}
		case 6:
			CoefficientA = ParserContext.ParseDouble(tokens[index++]);
			CoefficientB = ParserContext.ParseDouble(tokens[index++]);
			CoefficientC = ParserContext.ParseDouble(tokens[index++]);
			CoefficientD = ParserContext.ParseDouble(tokens[index++]);
			CoefficientE = ParserContext.ParseDouble(tokens[index++]);
			CoefficientF = ParserContext.ParseDouble(tokens[index++]);
			break;
		default:
			throw new NotSupportedException(count.ToString());
		}
	}

	public override string ToString()
	{
		return string.Format(Resources3.CoefficientsFormat(), CoefficientA, CoefficientB, CoefficientC, CoefficientD, CoefficientE, CoefficientF);
	}
}
