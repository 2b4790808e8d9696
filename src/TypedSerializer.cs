/// <summary>
/// Serializes values of T through PayloadHeader.Codec and prefixes a type-code byte, optionally
/// after a two-byte length. Deserialization reads an object back and casts it to T.
/// </summary>
internal sealed class TypedSerializer<T> : PayloadHeader {
    internal static byte TypeCodeOf() {
        return PayloadHeader.Codec(typeof(T));
    }
    internal static byte[] SerializeValue(T value) {
        return PayloadHeader.Codec((object)value);
    }
    public byte[] SerializeTagged(T value) {
        byte[] body = TypedSerializer<T>.SerializeValue(value);
        byte[] result = new byte[1 + body.Length];
        // The layout is the type code followed by the body, one byte longer than the body.
        result[0] = TypedSerializer<T>.TypeCodeOf();
        System.Buffer.BlockCopy(body, 0, result, 1, body.Length);
        return result;
    }
    public byte[] SerializePrefixed(T value) {
        byte[] body = TypedSerializer<T>.SerializeValue(value);
        byte[] result = new byte[3 + body.Length];
        // The inherited Length is written big-endian, so 300 becomes 1 then 44.
        result[0] = (byte)(Length >> 8);
        result[1] = (byte)Length;
        result[2] = TypedSerializer<T>.TypeCodeOf();
        System.Buffer.BlockCopy(body, 0, result, 3, body.Length);
        return result;
    }
    public bool TryDeserializeAt(System.ReadOnlySpan<byte> data, int offset, out T value) {
        // offset is passed by value, so the caller's variable is not moved.
        return TryDeserialize(data, ref offset, out value);
    }
    public bool TryDeserialize(System.ReadOnlySpan<byte> data, ref int offset, out T value) {
        object raw;
        if (!PayloadHeader.Codec(data, ref offset, out raw)) {
            value = default(T);
            return false;
        }
        try {
            // A value of the wrong type yields false and default instead of throwing.
            value = (T)raw;
        } catch (System.InvalidCastException) {
            value = default(T);
            return false;
        }
        return true;
    }
}
