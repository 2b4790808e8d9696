/// <summary>
/// Holds a single shared constant, DefaultSlots, equal to 56.
/// </summary>
internal sealed class DefaultLimits : Constants {
    public static readonly int DefaultSlots = 56;
}
