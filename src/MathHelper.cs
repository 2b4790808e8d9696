/// <summary>
/// Number helpers.
/// </summary>
public static class MathHelper
{
    /// <summary>
    /// The big-endian 32-bit value at the offset.
    /// </summary>
    public static uint waw(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(new System.ReadOnlySpan<byte>(data, offset, 4));
    }

    /// <summary>
    /// The big-endian 16-bit value at the offset.
    /// </summary>
    public static ushort blen(byte[] data, int offset)
    {
        return System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(new System.ReadOnlySpan<byte>(data, offset, 2));
    }

    /// <summary>The toolbar's decimals and zoom steps, valued as the matching gesture.</summary>
    public enum AdjustAction
    {
        Increase = App.Charting.GraphLayoutHelper.PointerArgs.AddDecimal,
        Decrease = App.Charting.GraphLayoutHelper.PointerArgs.RemoveDecimal,
        ZoomIn = App.Charting.GraphLayoutHelper.PointerArgs.ZoomIn,
        ZoomOut = App.Charting.GraphLayoutHelper.PointerArgs.ZoomOut
    }

    public static double Clamp(double value, double min, double max) => System.Math.Max(min, System.Math.Min(max, value));

    /// <summary>The count of digits after the decimal point of a number, as it prints.</summary>
    public static int waw(double value)
    {
        string text = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        int point = text.IndexOf('.');
        return point < 0 || text.Contains('E') ? 0 : text.Length - point - 1;
    }
}
