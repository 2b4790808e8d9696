internal sealed partial class ByteCodeText : ChangeTracker
{
    public override string ToString()
    {
        byte[] bytes = __n9cc6493811c0da9682da5435();
        // A one-byte code is formatted on its own, and the & 255 mask keeps it in the range 0 to
        // 255.
        if (bytes.Length == 1)
        {
            int single = bytes[0] & 255;
            return StringTable.vqk(2071157622) + single.ToString(StringTable.vqk(2071170417));
        }
        // Two bytes are read little-endian, so {0x34, 0x12} gives 0x1234 (4660); any bytes after
        // the second are ignored.
        int code = (bytes[1] & 255) << 8 | bytes[0] & 255;
        return StringTable.vqk(2071157622) + code.ToString(StringTable.vqk(2071170417));
    }
}
