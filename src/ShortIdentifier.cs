/*
 * Identifier made of 1 to 255 raw bytes and compared and hashed by content, so two instances with
 * equal bytes are equal. Identifier01 to Identifier28 are built when the type initializes from
 * names in the string table, each encoded to UTF-8 by Create. A name that encoded to zero bytes or
 * to more than 255 bytes would throw inside the type initializer, and that error would surface as
 * TypeInitializationException on first use of the type.
 */
using System;

internal sealed partial class ShortIdentifier {
    private readonly byte[] bytes;
    /// <summary>
    /// The constructor is private, so instances come only from Create or other code inside this
    /// class.
    /// </summary>
    private ShortIdentifier(byte[] bytes) {
        if (bytes == null) {
            throw new System.ArgumentNullException(StringTable.Get(2070974569));
        }
        // The limits count bytes, not characters: a three-letter ASCII name gives 3 bytes and
        // passes, an empty name gives 0 and throws, and each non-ASCII character such as "é" takes
        // two or more bytes toward the 255.
        if (bytes.Length < 1 || bytes.Length > 255) {
            throw new System.ArgumentException(StringTable.Get(2070974564), StringTable.Get(2070974521));
        }
        this.bytes = bytes;
    }
    public static readonly ShortIdentifier Identifier01 = Create(StringTable.Get(2070974516));
    public static readonly ShortIdentifier Identifier02 = Create(StringTable.Get(2070974503));
    public static readonly ShortIdentifier Identifier03 = Create(StringTable.Get(2070974928));
    public static readonly ShortIdentifier Identifier04 = Create(StringTable.Get(2070974925));
    public static readonly ShortIdentifier Identifier05 = Create(StringTable.Get(2070974974));
    public static readonly ShortIdentifier Identifier06 = Create(StringTable.Get(2070974958));
    public static readonly ShortIdentifier Identifier07 = Create(StringTable.Get(2070974871));
    public static readonly ShortIdentifier Identifier08 = Create(StringTable.Get(2070974860));
    public static readonly ShortIdentifier Identifier09 = Create(StringTable.Get(2070974906));
    public static readonly ShortIdentifier Identifier10 = Create(StringTable.Get(2070974903));
    public static readonly ShortIdentifier Identifier11 = Create(StringTable.Get(2070974886));
    public static readonly ShortIdentifier Identifier12 = Create(StringTable.Get(2070974812));
    public static readonly ShortIdentifier Identifier13 = Create(StringTable.Get(2070974795));
    public static readonly ShortIdentifier Identifier14 = Create(StringTable.Get(2070974790));
    public static readonly ShortIdentifier Identifier15 = Create(StringTable.Get(2070974836));
    public static readonly ShortIdentifier Identifier16 = Create(StringTable.Get(2070974819));
    public static readonly ShortIdentifier Identifier17 = Create(StringTable.Get(2070974737));
    public static readonly ShortIdentifier Identifier18 = Create(StringTable.Get(2070974727));
    public static readonly ShortIdentifier Identifier19 = Create(StringTable.Get(2070974772));
    public static readonly ShortIdentifier Identifier20 = Create(StringTable.Get(2070974755));
    public static readonly ShortIdentifier Identifier21 = Create(StringTable.Get(2070978265));
    public static readonly ShortIdentifier Identifier22 = Create(StringTable.Get(2070978251));
    public static readonly ShortIdentifier Identifier23 = Create(StringTable.Get(2070978244));
    public static readonly ShortIdentifier Identifier24 = Create(StringTable.Get(2070978301));
    public static readonly ShortIdentifier Identifier25 = Create(StringTable.Get(2070978283));
    public static readonly ShortIdentifier Identifier26 = Create(StringTable.Get(2070978273));
    public static readonly ShortIdentifier Identifier27 = Create(StringTable.Get(2070978204));
    public static readonly ShortIdentifier Identifier28 = Create(StringTable.Get(2070978187));
    public override bool Equals(object obj) {
        // Null or an object of another type gives false; otherwise ArrayHelper.AreEqual compares
        // the two byte arrays.
        ShortIdentifier other = obj as ShortIdentifier;
        if (other == null) {
            return false;
        }
        return ArrayHelper.AreEqual(bytes, other.bytes);
    }
    public override int GetHashCode() {
        // The hash is computed from the same bytes that Equals compares, so equal identifiers hash
        // alike, as dictionary keys require.
        return ArrayHelper.ComputeHashCode(bytes);
    }

    /// <summary>
    /// The identifier whose bytes are the UTF-8 encoding of the name.
    /// </summary>
    private static ShortIdentifier Create(string name) {
        return new ShortIdentifier(System.Text.Encoding.UTF8.GetBytes(name));
    }
}
