/// <summary>
/// Exposes a shared default size of 32 through a static readonly field.
/// </summary>
internal sealed class DefaultLimits2 : LimitsBase
{
    public static readonly int DefaultSize = 32;
}
