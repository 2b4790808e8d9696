internal sealed partial class FingerprintKey : Handler
{
    private readonly FingerprintSource _fingerprint;

    public FingerprintKey(string name, FingerprintSource source, KeyFactory factory) : base(name, false, factory)
    {
        // Both constructors resolve the fingerprint through the key factory the base provides, so
        // it is set the same way whether the key starts from a factory or from a node.
        _fingerprint = KeyFactory.Resolve(GetKeyFactory().Resolve(), source);
    }

    public FingerprintKey(string name, FingerprintSource source, DataNode node) : base(name, false, node)
    {
        _fingerprint = KeyFactory.Resolve(GetKeyFactory().Resolve(), source);
    }

    public override bool Equals(object obj)
    {
        FingerprintKey other = obj as FingerprintKey;
        if (other == null)
        {
            return false;
        }
        // Only another FingerprintKey can be equal, and the comparison itself is left to Matches.
        return Matches(other);
    }

    public override int GetHashCode()
    {
        // XOR mixes the fingerprint hash with the base hash.
        return _fingerprint.GetHashCode() ^ base.GetHashCode();
    }
}
