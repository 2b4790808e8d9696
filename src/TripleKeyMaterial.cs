/// <summary>
/// Key material in three byte arrays, each passed through ArrayHelper.Clone at construction, with
/// the parameters handed to the base class.
/// </summary>
internal sealed class TripleKeyMaterial : KeyBlobBase
{
    internal readonly byte[] firstPart;
    internal readonly byte[] secondPart;
    internal readonly byte[] thirdPart;

    public TripleKeyMaterial(ParameterSet parameters, byte[] first, byte[] second, byte[] third) : base(true, parameters)
    {
        firstPart = ArrayHelper.Clone(first);
        secondPart = ArrayHelper.Clone(second);
        thirdPart = ArrayHelper.Clone(third);
    }
}
