internal sealed partial class Sect131FieldElement : FieldElementBase {
    protected internal readonly ulong[] Words;
    public Sect131FieldElement(Org.BouncyCastle.Math.BigInteger value) {
        // Null, negative values and values wider than 131 bits are rejected, so the value fits in
        // three 64-bit words (192 bits).
        if (value == null || value.SignValue < 0 || value.BitLength > 131) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071067510), StringTable.GetStringResource(2071067394));
        }
        Words = ValueTables.FromBigInteger(value);
    }
    public Sect131FieldElement() {
        Words = FieldWords.Create();
    }
    /// <summary>
    /// Keeps the caller's array by reference; callers must not modify it afterwards.
    /// </summary>
    protected internal Sect131FieldElement(ulong[] words) {
        Words = words;
    }
    public override bool Equals(object obj) {
        return EqualsElement(obj as Sect131FieldElement);
    }
    public override int GetHashCode() {
        // Three words cover the 131-bit field, so the hash reads all of them.
        return 131832 ^ ArrayHelper.ComputeHash(Words, 0, 3);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(131, 2, 3, 8, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new Sect131FieldElement(x);
}
