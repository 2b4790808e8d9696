/*
 * Holds two BigInteger coefficients and a CurveDefinition. All three are readonly and set once, in
 * the constructor.
 */
using Org.BouncyCastle.Math;

internal sealed class CurveCoefficients
{
    protected readonly BigInteger CoefficientA;
    protected readonly BigInteger CoefficientB;
    protected readonly CurveDefinition Generator;

    public CurveCoefficients(BigInteger coefficientA, BigInteger coefficientB, CurveDefinition generator)
    {
        CoefficientA = coefficientA;
        CoefficientB = coefficientB;
        Generator = generator;
    }
}
