/// <summary>
/// Base of the asymmetric keys that belong to a parameter set: equal keys agree on the
/// private/public flag and on the parameters.
/// </summary>
internal abstract class AsymmetricKeyBase : KeyMaterial
{
    private readonly KeyParameters parameters;

    protected AsymmetricKeyBase(bool isPrivate, KeyParameters parameters) : base(isPrivate)
    {
        this.parameters = parameters;
    }

    protected bool EqualsCore(AsymmetricKeyBase other)
    {
        return Equals(parameters, other.parameters) && base.EqualsCore(other);
    }

    public override bool Equals(object obj)
    {
        return obj is AsymmetricKeyBase other && EqualsCore(other);
    }

    public override int GetHashCode()
    {
        int hash = base.GetHashCode();
        if (parameters != null)
            hash ^= parameters.GetHashCode();
        return hash;
    }
}
