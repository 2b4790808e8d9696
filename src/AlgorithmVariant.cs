/*
 * Defines exactly three named variants, each pairing a table string with a BaseWrapper function
 * from char array to bytes. The constructor is private, so no other instances can be made.
 */
#pragma warning disable

internal sealed class AlgorithmVariant
    : VariantBase
{
    /// <summary>
    /// The three fields are built in declaration order when the type initializes.
    /// </summary>
    public static readonly VariantBase FirstVariant = new AlgorithmVariant(name: StringTable.Get(2071043422), fingerprintFunction: BaseWrapper.EncodeFirst);
    public static readonly VariantBase SecondVariant = new AlgorithmVariant(name: StringTable.Get(2071043402), fingerprintFunction: BaseWrapper.EncodeSecond);
    public static readonly VariantBase ThirdVariant = new AlgorithmVariant(name: StringTable.Get(2071043393), fingerprintFunction: BaseWrapper.EncodeThird);

    private readonly string name;
    private readonly ByteTransform transform;

    private AlgorithmVariant(string name, ByteTransform fingerprintFunction)
    {
        this.name = name;
        this.transform = fingerprintFunction;
    }

    public string Name { get { return this.name; } }

    /// <summary>
    /// Every fingerprint function passed to the constructor must match this shape.
    /// </summary>
    private delegate byte[] ByteTransform(char[] arg);
}
