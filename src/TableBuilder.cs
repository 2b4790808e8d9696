/// <summary>
/// A polynomial of 256 coefficients built for the engine settings it belongs to.
/// </summary>
internal sealed class TableBuilder
{
    private readonly int[] coefficients = new int[256];
    private readonly Config config;

    internal TableBuilder(Config config)
    {
        this.config = config;
    }

    internal int[] GetCoefficients()
    {
        return coefficients;
    }
}
