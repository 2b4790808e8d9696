/// <summary>
/// Copyable digest that hashes with the BouncyCastle Gost3411_2012_256Digest; the copy constructor
/// hands defaultKey to the base and then copies the other's state.
/// </summary>
internal sealed class SeedKeyHolder : BlockDigest
{
    private static readonly byte[] defaultKey;

    public SeedKeyHolder(SeedKeyHolder other) : base(defaultKey)
    {
        __nf9c90beaec896c0b43d2426f(other);
    }

    protected override Org.BouncyCastle.Crypto.IDigest CreateEngine() => new Org.BouncyCastle.Crypto.Digests.Gost3411_2012_256Digest();

    private void __nf9c90beaec896c0b43d2426f(SeedKeyHolder other) => CopyState(other);
}
