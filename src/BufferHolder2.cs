/// <summary>
/// Allocates a 512-byte and a 256-byte buffer plus a cgj instance on construction.
/// </summary>
internal sealed class BufferHolder2
{
	private byte[] primaryBuffer;

	private byte[] secondaryBuffer;

	private int count;

	private cgj helper;

	internal BufferHolder2()
	{
		primaryBuffer = new byte[512];
		secondaryBuffer = new byte[256];
		helper = new cgj();
	}
}
