/// <summary>
/// A mutable struct that names a byte array together with an offset and a count into it.
/// </summary>
internal struct ByteSegment2
{
	public int Offset;
	public int Count;
	public byte[] Bytes;

	internal ByteSegment2(byte[] bytes, int offset, int count)
	{
		Bytes = bytes;
		Offset = offset;
		Count = count;
	}
}
