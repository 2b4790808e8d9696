/// <summary>
/// Parameters of a key generator: the random source to draw from and the key strength in bits.
/// </summary>
internal class KeyBase
{
    protected KeyBase()
    {
    }

    protected readonly KeyBuffer random;

    protected readonly int strength;

    public KeyBase(KeyBuffer random, int strength)
    {
        if (random == null)
            throw new System.ArgumentNullException(nameof(random));
        if (strength < 1)
            throw new System.ArgumentException("strength must be a positive value", nameof(strength));
        this.random = random;
        this.strength = strength;
    }

    internal KeyBuffer GetRandom() => random;

    internal int GetStrength() => strength;
}
