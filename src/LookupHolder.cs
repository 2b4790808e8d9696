/*
 * Holds a channel context and version info, with a nested serializable singleton carrying a static
 * stream-to-bytes delegate and an int counter.
 */
using System;

internal sealed class LookupHolder
{
	private readonly ChannelContext context;

	private readonly FormatVersionInfo versionInfo;

	[Serializable]
	private sealed class StreamReaderCache
	{
		public static Func<System.IO.Stream, byte[]> Reader;

		public static readonly StreamReaderCache Instance = new StreamReaderCache();
	}

	private sealed class Counter
	{
		public int Value;
	}
}
