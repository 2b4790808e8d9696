using System;

/// <summary>
/// Parameters for generating a key: the random source and the strength in bits.
/// </summary>
internal class KeyBase
{
    private readonly KeyBuffer random;
    private readonly int strength;

    internal KeyBase(KeyBuffer random, int strength)
    {
        if (strength < 1)
        {
            throw new ArgumentException("strength must be a positive value", nameof(strength));
        }
        this.random = random ?? throw new ArgumentNullException(nameof(random));
        this.strength = strength;
    }

    internal KeyBuffer GetRandom()
    {
        return random;
    }

    internal int GetStrength()
    {
        return strength;
    }
}
