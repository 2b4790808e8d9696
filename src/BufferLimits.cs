/// <summary>
/// Exposes one shared buffer size of 32, fixed once the type is initialized.
/// </summary>
internal sealed class BufferLimits : LimitsBase
{
	public static readonly int BufferSize = 32;
}
