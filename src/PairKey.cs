/// <summary>
/// Combines key material with parameters. Two instances are equal when they are the same reference
/// or both parts are Equals. The hash XORs the primary's hash with the secondary's hash passed
/// through BitMath.RotateLeft by 16, so equal pairs hash alike.
/// </summary>
internal sealed class PairKey : KeyBase, IKeyComponent, IKeyMaterial
{
    protected readonly IKeyMaterial Primary;
    protected readonly KeyParameters Secondary;

    internal PairKey(IKeyMaterial primary, KeyParameters secondary)
    {
        Primary = primary;
        Secondary = secondary;
    }

    public override bool Equals(object obj)
    {
        if ((object)this == obj)
        {
            return true;
        }
        PairKey other = obj as PairKey;
        if (other == null)
        {
            return false;
        }
        return Primary.Equals(other.Primary) && Secondary.Equals(other.Secondary);
    }

    public override int GetHashCode()
    {
        return Primary.GetHashCode() ^ BitMath.RotateLeft(Secondary.GetHashCode(), 16);
    }
}
