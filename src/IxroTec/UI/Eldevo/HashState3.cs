namespace IxroTec.UI.Eldevo;

/// <summary>
/// Hash state with five 64-bit words set to fixed starting values, plus an 8-byte input buffer.
/// </summary>
internal sealed class HashState3 : IByteStream
{
	/// <summary>
	/// Number of bytes currently held in the buffer, from 0 to 8.
	/// </summary>
	private int bufferOffset;

	private readonly byte[] buffer = new byte[8];

	private ulong state0 = 17191252062196199485uL;

	private ulong state1 = 10066134719181819906uL;

	private ulong state2 = 13009371945472744034uL;

	private ulong state3 = 4834782570098516968uL;

	private ulong state4 = 3787428097924915520uL;

	public HashState3()
    {
    }
}
