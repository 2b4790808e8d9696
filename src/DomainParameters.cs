/// <summary>
/// Holds eight required BigInteger values, each checked for null and stored in parameter order. A
/// null argument makes the constructor throw, so a created instance never holds a null field. The
/// fields are readonly and nothing here reads them, so they stay exactly as supplied.
/// </summary>
internal sealed class DomainParameters : AdapterBase
{
    /// <summary>
    /// The eight fields keep the constructor's parameter order and are never reassigned after
    /// construction.
    /// </summary>
    private readonly Org.BouncyCastle.Math.BigInteger _first;
    
    private readonly Org.BouncyCastle.Math.BigInteger _second;
    
    private readonly Org.BouncyCastle.Math.BigInteger _third;
    
    private readonly Org.BouncyCastle.Math.BigInteger _fourth;
    
    private readonly Org.BouncyCastle.Math.BigInteger _fifth;
    
    private readonly Org.BouncyCastle.Math.BigInteger _sixth;
    
    private readonly Org.BouncyCastle.Math.BigInteger _seventh;
    
    private readonly Org.BouncyCastle.Math.BigInteger _eighth;
    
    public DomainParameters(Org.BouncyCastle.Math.BigInteger first, Org.BouncyCastle.Math.BigInteger second,
      Org.BouncyCastle.Math.BigInteger third, Org.BouncyCastle.Math.BigInteger fourth,
      Org.BouncyCastle.Math.BigInteger fifth, Org.BouncyCastle.Math.BigInteger sixth,
      Org.BouncyCastle.Math.BigInteger seventh, Org.BouncyCastle.Math.BigInteger eighth)
    {
        // Each check runs just before its assignment and in parameter order. If several arguments
        // are null, the first one's check throws: passing null for third and sixth raises the
        // exception for third, and sixth is never examined. Earlier fields are already set when a
        // later check throws, but the object is never returned, so that partial state cannot be
        // observed.
        if (first == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147825));
        this._first = first;
        if (second == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147820));
        this._second = second;
        if (third == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147227));
        this._third = third;
        if (fourth == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147222));
        this._fourth = fourth;
        if (fifth == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147213));
        this._fifth = fifth;
        if (sixth == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147256));
        this._sixth = sixth;
        if (seventh == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147255));
        this._seventh = seventh;
        if (eighth == null)
            throw new System.ArgumentNullException(StringTable.vqk(2071147234));
        // The last check must pass before the constructor completes, so all eight values are
        // non-null from here on.
        this._eighth = eighth;
    }
}
