/// <summary>
/// Holds a 64-byte buffer and a write position that starts at zero.
/// </summary>
internal sealed class BlockBuffer3 : fje
{
	private readonly byte[] _buffer;
	private int _position;

	public BlockBuffer3()
	{
		_buffer = new byte[64];
		_position = 0;
	}
}
