/*
 * Key value wrapping a BigInteger; both constructors pass true as the base's first argument, and
 * one also passes a DataNode.
 */
using System;
using Org.BouncyCastle.Math;

internal sealed partial class Source : KeyedEquatable {
    private readonly Org.BouncyCastle.Math.BigInteger value;
    public Source(Org.BouncyCastle.Math.BigInteger value, State2 state) : base(true, state) {
        this.value = value;
    }
    public Source(Org.BouncyCastle.Math.BigInteger value, State2 state, DataNode node) : base(true, state, node) {
        this.value = value;
    }
    /// <summary>
    /// The same instance is equal, a non-Source is unequal, and otherwise Matches decides.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj == (object)this) {
            return true;
        }
        Source other = obj as Source;
        if (other == null) {
            return false;
        }
        return Matches(other);
    }
    public override int GetHashCode() {
        // Both the value and the base state feed the hash.
        return value.GetHashCode() ^ base.GetHashCode();
    }
}
