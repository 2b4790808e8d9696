/*
 * HTTP content that copies its stream to the target in chunks of the given buffer size. After each
 * chunk is read, it reports the running byte count together with the stream's total length.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

internal sealed partial class ProgressStreamContent : StreamContent
{
	private readonly Stream content;

	private readonly int bufferSize;

	private readonly IProgress<Tuple<long, long>> progress;

	private bool flag;

	public ProgressStreamContent(Stream content, int bufferSize, IProgress<Tuple<long, long>> progress)
		: base(content, bufferSize)
	{
		// These checks run only after the base constructor has already received the same
		// arguments.
		if (content == null)
		{
			throw new ArgumentNullException();
		}
		if (bufferSize <= 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		this.content = content;
		this.bufferSize = bufferSize;
		this.progress = progress;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			content.Dispose();
		}
		base.Dispose(disposing);
	}

	protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
	{
		alxo();
		byte[] buffer = new byte[bufferSize];
		long size = content.Length;
		int uploaded = 0;
		using (Stream source = content)
		{
			int length;
			while ((length = content.Read(buffer, 0, buffer.Length)) > 0)
			{
				uploaded += length;
				// Progress is reported before the chunk is written. For example, with a 1000-byte
				// stream and a 400-byte buffer, the reports are 400, 800 and then 1000, each
				// paired with 1000.
				progress?.Report(new Tuple<long, long>(uploaded, size));
				await stream.WriteAsync(buffer, 0, length).ConfigureAwait(false);
			}
		}
	}

	/// <summary>
	/// Rewinds the content when it is sent again, which only a seekable stream allows.
	/// </summary>
	private void alxo()
	{
		if (flag)
		{
			if (!content.CanSeek)
			{
				throw new InvalidOperationException("The stream has already been read.");
			}
			content.Position = 0L;
		}
		// Set after the first call, so only later sends rewind.
		flag = true;
	}

	protected override bool TryComputeLength(out long length)
	{
		length = content.Length;
		return true;
	}
}
