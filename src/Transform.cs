/*
 * An immutable mapping onto a base unit, defined by three coefficients; A must be nonzero and the
 * base must not be null.
 */
using System;

internal readonly struct Transform : IMapping
{
	public readonly double CoefficientA;
	public readonly double CoefficientB;
	public readonly double CoefficientC;
	public readonly IDisplayable Base;
	private readonly bool _isIdentity;

	public Transform(double coefficientA, double coefficientB, double coefficientC, IDisplayable baseUnit)
	{
		if (coefficientA == 0d)
			throw new ArgumentOutOfRangeException();
		if (baseUnit == null)
			throw new ArgumentNullException();

		CoefficientA = coefficientA;
		CoefficientB = coefficientB;
		CoefficientC = coefficientC;
		Base = baseUnit;
		// Marks the identity case A = 1, B = 0, C = 1. The single-argument constructor sets it
		// directly, and (1, 0, 1, unit) passed explicitly counts as identity too.
		_isIdentity = CoefficientA == 1d && CoefficientB == 0d && CoefficientC == 1d;
	}

	public Transform(IDisplayable baseUnit)
	{
		if (baseUnit == null)
			throw new ArgumentNullException();

		CoefficientA = 1d;
		CoefficientB = 0d;
		CoefficientC = 1d;
		Base = baseUnit;
		_isIdentity = true;
	}
}
