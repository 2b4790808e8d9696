internal sealed partial class FieldElement2 : acc
{
    public static readonly Org.BouncyCastle.Math.BigInteger Modulus;
    
    private static readonly uint[] ModulusWords;
    
    protected internal readonly uint[] Elements;
    
    /// <summary>
    /// Accepts only non-null values that are not negative according to boka() and that are below
    /// Modulus; anything else throws ArgumentException.
    /// </summary>
    public FieldElement2(Org.BouncyCastle.Math.BigInteger value)
    {
        if (value == null || value.boka() < 0 || value
          .CompareTo(Modulus) >= 0)
            throw new System.ArgumentException(StringTable.vqk(2071067988), StringTable.vqk(2071068006));
        this.Elements = HashConstants.vzz(value);
    }
    
    public FieldElement2()
    {
        this.Elements = crz.wfh();
    }
    
    /// <summary>
    /// Stores the given array itself, without copying or range checks. Callers must therefore pass
    /// words already below Modulus and must not change the array afterwards.
    /// </summary>
    protected internal FieldElement2(uint[] elements)
    {
        this.Elements = elements;
    }
    
    /// <summary>
    /// A null or a non-FieldElement2 argument becomes null through the as cast, and IsEqualTo
    /// receives that null.
    /// </summary>
    public override bool Equals(object obj)
    {
        return this.IsEqualTo(obj as FieldElement2);
    }
    
    public override int GetHashCode()
    {
        // The Modulus hash is the same for every instance, so the element words decide the
        // differences between hashes.
        return Modulus.GetHashCode() ^ ArrayHelper.ubt(this.Elements, 0, 7);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Elements);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => PrimeField(Modulus, x);

    /// <summary>
    /// Create goes through the checked public constructor, so an x outside [0, Modulus) throws
    /// here.
    /// </summary>
    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new FieldElement2(x);
}
