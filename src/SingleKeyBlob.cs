/// <summary>
/// Stores one key, via ArrayHelper.Clone, beside its parameter set; base gets false.
/// </summary>
internal sealed class SingleKeyBlob : KeyBlobBase
{
    internal readonly byte[] Key;

    public SingleKeyBlob(ParameterSet parameters, byte[] key) : base(false, parameters)
    {
        Key = ArrayHelper.Clone(key);
    }
}
