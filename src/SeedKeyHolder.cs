internal sealed class SeedKeyHolder : BlockDigest
{
    private static readonly byte[] defaultKey;

    /// <summary>
    /// The holder starts from the shared default key, then takes the other holder's state.
    /// </summary>
    public SeedKeyHolder(SeedKeyHolder other) : base(defaultKey)
    {
        __nf9c90beaec896c0b43d2426f(other);
    }
}
