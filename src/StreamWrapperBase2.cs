using System.IO;

internal abstract class StreamWrapperBase2 : StreamOwner
{
	private bool isOpen;

	private bool leaveOpen;

	private int bufferSize;

	/// <summary>
	/// bufferSize and leaveOpen are stored unchecked; the base receives only the stream.
	/// </summary>
	protected StreamWrapperBase2(Stream stream, int bufferSize, bool leaveOpen)
		: base(stream)
	{
		isOpen = true;
		this.leaveOpen = leaveOpen;
		this.bufferSize = bufferSize;
	}
}
