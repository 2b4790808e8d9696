/*
 * Wraps a given stream as both an IDefinition and an IStreamSource2.
 */
using System.IO;

internal sealed class StreamSource : IDefinition, IStreamSource2
{
	private readonly Stream stream;
	private bool flag;
	public StreamSource(Stream stream)
	{
		this.stream = stream;
	}
}
