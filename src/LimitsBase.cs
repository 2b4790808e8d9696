/// <summary>
/// Base of the limits holders (BufferLimits, DefaultLimits2).
/// </summary>
internal abstract class LimitsBase
{
}
