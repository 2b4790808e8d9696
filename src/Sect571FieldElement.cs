internal sealed partial class Sect571FieldElement : FieldElementBase {
    protected internal readonly ulong[] Words;
    public Sect571FieldElement(Org.BouncyCastle.Math.BigInteger value) {
        // Rejects null, negative values and values wider than 571 bits before conversion, so a
        // 572-bit input throws here rather than reaching FromBigInteger.
        if (value == null || value.SignValue < 0 || value.BitLength > 571) {
            throw new System.ArgumentException(StringTable.GetStringResource(2071066984), StringTable.GetStringResource(2071066884));
        }
        Words = LongTables.FromBigInteger(value);
    }
    public Sect571FieldElement() {
        Words = RandomFieldSource.Create();
    }
    protected internal Sect571FieldElement(ulong[] words) {
        // Keeps the given array itself rather than a copy, so the caller and this element share
        // its contents.
        Words = words;
    }
    public override bool Equals(object obj) {
        // The as-cast turns any object of another type into null before EqualsElement sees it.
        return EqualsElement(obj as Sect571FieldElement);
    }
    public override int GetHashCode() {
        return 5711052 ^ ArrayHelper.ComputeHash(Words, 0, 9);
    }

    public override Org.BouncyCastle.Math.BigInteger ToBigInteger() => FromWords(Words);

    protected override Org.BouncyCastle.Math.EC.ECFieldElement Lift(Org.BouncyCastle.Math.BigInteger x) => BinaryField(571, 2, 5, 10, x);

    protected override CurvePoint Create(Org.BouncyCastle.Math.BigInteger x) => new Sect571FieldElement(x);
}
