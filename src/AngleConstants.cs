using System;

internal static class AngleConstants {
    /// <summary>
    /// Multiply degrees by this to get radians, e.g. 180 degrees gives pi.
    /// </summary>
    public static readonly double RadiansPerDegree = Math.PI / 180.0;
    /// <summary>
    /// The angle unit's default size: one degree, in radians.
    /// </summary>
    public static readonly double Default = RadiansPerDegree;
    public static readonly double RadiansPerArcMinute = AngleConstants.RadiansPerDegree / 60.0;
    /// <summary>
    /// One arc second is 1/3600 of a degree.
    /// </summary>
    public static readonly double RadiansPerArcSecond = AngleConstants.RadiansPerArcMinute / 60.0;
    /// <summary>
    /// The volume of a cube whose side is the given length, e.g. 0.1 m gives 0.001 m^3 (a litre).
    /// </summary>
    public static double Scale(double length) => length * length * length;
}
