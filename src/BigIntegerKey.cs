/*
 * Holds a BigInteger key checked by Validate against domain parameters. Equality defers to
 * IsEqual, and the hash XORs the value's hash with the base's.
 */
using System;

internal sealed partial class BigIntegerKey : KeyParametersBase {
    private readonly Org.BouncyCastle.Math.BigInteger value;
    /// <summary>
    /// The base is built with false and the parameters before x is checked for null.
    /// </summary>
    public BigIntegerKey(Org.BouncyCastle.Math.BigInteger x, DomainParameters parameters) : base(false, parameters) {
        if (x == null) {
            throw new ArgumentNullException(StringTable.GetString(2071036919));
        }
        this.value = Validate(x, parameters);
    }

    public override bool Equals(object obj) {
        if (obj == this) {
            return true;
        }

        // Null and objects of any other type compare unequal; a BigIntegerKey goes on to IsEqual.
        if (obj is BigIntegerKey other) {
        } else {
            return false;
        }

        return this.IsEqual(other);
    }

    public override int GetHashCode() {
        return this.value.GetHashCode() ^ base.GetHashCode();
    }
}
