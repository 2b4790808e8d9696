using System;

/// <summary>
/// Identifies an object by its digest: which kind of object was digested, the identifier of
/// another object type where the kind says so, the digest algorithm and the digest bits.
/// </summary>
internal sealed class ElementBuffer : AdapterBase
{
    /// <summary>
    /// The kind of object digested, of which 2 means another type named by an identifier.
    /// </summary>
    internal const int OtherObjectDigest = 2;

    private readonly StateName kind;
    private readonly DataNode otherType;
    private readonly ProviderWrapper algorithm;
    private readonly ChangeTracker digest;

    public ElementBuffer(int kind, string otherType, ProviderWrapper algorithm, byte[] digest)
    {
        this.kind = new StateName(kind);
        if (kind == OtherObjectDigest)
        {
            this.otherType = new DataNode(otherType);
        }
        this.algorithm = algorithm ?? throw new ArgumentNullException(nameof(algorithm));
        this.digest = new ChangeTracker(digest);
    }
}
