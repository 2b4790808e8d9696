using System.Collections.Generic;

/// <summary>
/// Every engineering unit made so far, by its code.
/// </summary>
internal static class fqd
{
    private static readonly Dictionary<ShortCode, IDisplayable> units = new Dictionary<ShortCode, IDisplayable>();

    internal static void Register(ShortCode code, IDisplayable unit)
    {
        lock (units)
        {
            units.TryAdd(code, unit);
        }
    }

    /// <summary>
    /// The unit with the given code, or the fallback where none has that code.
    /// </summary>
    public static IDisplayable akub(ShortCode code, IDisplayable fallback)
    {
        lock (units)
        {
            return units.TryGetValue(code, out IDisplayable unit) ? unit : fallback;
        }
    }
}
