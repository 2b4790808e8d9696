/// <summary>
/// Object identifier: a dotted string of arcs such as "1.2.840.113549". Two nodes are equal when
/// their identifiers are.
/// </summary>
internal class DataNode : CertificateIdentifier
{
    private readonly string id;

    public DataNode(string id)
    {
        if (id == null)
            throw new System.ArgumentNullException(nameof(id));
        this.id = id;
    }

    public string GetId() => id;

    public bool Matches(CertificateIdentifier other) => other is DataNode node && node.id == id;

    public override bool Equals(object obj) => obj is CertificateIdentifier other && Matches(other);

    public override int GetHashCode() => id.GetHashCode();

    public override string ToString() => id;
}
