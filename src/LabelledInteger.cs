/*
 * Prints a table label followed by the wrapped integer in decimal; a null value leaves only the
 * label.
 */
using Org.BouncyCastle.Math;

internal sealed class LabelledInteger : NumberWrapper
{
    public override string ToString()
    {
        string text = StringTable.Get(2071155568);
        BigInteger bigInteger = GetValue();
        return text + ((bigInteger == null) ? null : bigInteger.ToString());
    }
}
