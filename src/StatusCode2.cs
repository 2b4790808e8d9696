/*
 * Represents a status as a pair of byte-sized values, a classifier and a sub-classifier. Equality
 * is by value, and the hash is built from both parts. The predefined instances come either from
 * splitting a two-byte code or from the two parts directly, and ToString renders each part through
 * its own formatter.
 */
using System;

internal sealed partial class StatusCode2 {
    private readonly short classifier;
    private readonly short subClassifier;
    /// <summary>
    /// FromCode splits each number into its two bytes: 2074 is 0x081A, which gives classifier 8 and
    /// sub-classifier 26, and 2308 gives 9 and 4.
    /// </summary>
    public static readonly StatusCode2 Code2074 = FromCode(2074);
    public static readonly StatusCode2 Code2075 = FromCode(2075);
    public static readonly StatusCode2 Code2076 = FromCode(2076);
    public static readonly StatusCode2 Code2055 = FromCode(2055);
    public static readonly StatusCode2 Code2056 = FromCode(2056);
    /// <summary>
    /// Built from its parts, Pair8x64 equals what FromCode(0x0840), that is FromCode(2112), would
    /// return.
    /// </summary>
    public static readonly StatusCode2 Pair8x64 = FromClasses(8, 64);
    public static readonly StatusCode2 Pair8x65 = FromClasses(8, 65);
    public static readonly StatusCode2 Code2308 = FromCode(2308);
    public static readonly StatusCode2 Code2309 = FromCode(2309);
    public static readonly StatusCode2 Code2310 = FromCode(2310);
    public static readonly StatusCode2 Code2052 = FromCode(2052);
    public static readonly StatusCode2 Code2053 = FromCode(2053);
    public static readonly StatusCode2 Code2054 = FromCode(2054);
    public static readonly StatusCode2 Code2057 = FromCode(2057);
    public static readonly StatusCode2 Code2058 = FromCode(2058);
    public static readonly StatusCode2 Code2059 = FromCode(2059);
    public static readonly StatusCode2 Code2321 = FromCode(2321);
    public static readonly StatusCode2 Code2322 = FromCode(2322);
    public static readonly StatusCode2 Code2323 = FromCode(2323);
    public static readonly StatusCode2 Code2324 = FromCode(2324);
    public static readonly StatusCode2 Code2325 = FromCode(2325);
    public static readonly StatusCode2 Code2326 = FromCode(2326);
    public static readonly StatusCode2 Code2327 = FromCode(2327);
    public static readonly StatusCode2 Code2328 = FromCode(2328);
    public static readonly StatusCode2 Code2329 = FromCode(2329);
    public static readonly StatusCode2 Code2330 = FromCode(2330);
    public static readonly StatusCode2 Code2331 = FromCode(2331);
    public static readonly StatusCode2 Code2332 = FromCode(2332);
    public static readonly StatusCode2 Code1800 = FromCode(1800);

    public StatusCode2(short classifier, short subClassifier) {
        // Each part must lie in 0 to 255, because any other value changes under the mask; so 256
        // and -1 both throw.
        if ((classifier & 0xff) != classifier) {
            throw new ArgumentException(StringTable.GetString(2070977035), StringTable.GetString(2070977075));
        }
        if ((subClassifier & 0xff) != subClassifier) {
            throw new ArgumentException(StringTable.GetString(2070977035), StringTable.GetString(2070977070));
        }
        this.classifier = classifier;
        this.subClassifier = subClassifier;
    }

    public override bool Equals(object obj) {
        if (!(obj is StatusCode2)) {
            return false;
        }
        var other = (StatusCode2)obj;
        // Two instances with the same parts are equal whichever factory made them, and null or any
        // other type gives false.
        return other.GetClassifier() == this.GetClassifier() && other.GetSubClassifier() == this.GetSubClassifier();
    }

    public override int GetHashCode() {
        // Both parts fit in a byte, so classifier << 16 | sub-classifier is distinct for each
        // pair; for example, (8, 26) gives 524314.
        var num = this.GetClassifier() << 16;
        return num | this.GetSubClassifier();
    }
    public override string ToString() {
        return StringTable.GetString(2070977061) + ClassFormatter.Format(this.GetClassifier()) + StringTable.GetString(2071054359) + SubClassFormatter.Format(this.GetSubClassifier()) + StringTable.GetString(2071016067);
    }

    /// <summary>
    /// Splits a two-byte code into its high byte (classifier) and low byte (sub-classifier).
    /// </summary>
    internal static StatusCode2 FromCode(int code) {
        // Because of the masking this never throws: bits above the low 16 of code are dropped, so
        // 0x10834 gives the same value as 0x0834.
        return new StatusCode2((short)((code >> 8) & 0xff), (short)(code & 0xff));
    }

    internal static StatusCode2 FromClasses(short classifier, short subClassifier) {
        return new StatusCode2(classifier, subClassifier);
    }

    internal short GetClassifier() {
        return classifier;
    }

    internal short GetSubClassifier() {
        return subClassifier;
    }
}
