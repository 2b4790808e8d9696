using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class DoubleValue2 : Expression2
{
	private readonly double _value;

	public DoubleValue2(double value)
	{
		_value = value;
	}

	public override double Value => _value;

	public override double Evaluate(string name, double value)
	{
		ExpressionParser.Variables[name] = value;
		return Value;
	}

	public override bool IsDefined(string name) => false;
}
