/// <summary>
/// Holds a single static readonly limit, MaxLength, set to 57.
/// </summary>
internal sealed class Limits : Constants
{
	public static readonly int MaxLength = 57;
}
