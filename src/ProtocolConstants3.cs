using System.Collections.Generic;

internal static class ProtocolConstants3
{
    private static readonly int Size = 16;
    public static readonly string Prefix = ProtocolStrings.Label13;
    public static readonly string Suffix = ProtocolStrings.Label14;
    /// <summary>
    /// 2^96 is a power of two, so the double holds it exactly.
    /// </summary>
    private static readonly double TwoPow96 = System.Math.Pow(2, 96);
}
