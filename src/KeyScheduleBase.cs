/// <summary>
/// Keeps a Context source and two 56-byte working arrays, allocated once for each instance.
/// </summary>
internal sealed class KeyScheduleBase : IKeyLoader
{
	protected readonly Context Source;
	protected readonly byte[] WorkingA = new byte[56];
	protected readonly byte[] WorkingB = new byte[56];

	public KeyScheduleBase(Context source)
	{
		Source = source;
	}
}
