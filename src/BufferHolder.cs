using System;
using System.IO;
using System.Text;

internal sealed class BufferHolder
{
	private readonly System.IO.MemoryStream buffer = new System.IO.MemoryStream();

	public BufferHolder()
	{
	}
}
