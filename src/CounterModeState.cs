/*
 * Holds fixed-size byte buffers, three four-word arrays and a memory stream for a cipher.
 */
using System.IO;

internal sealed partial class CounterModeState : ICipher
{
	private Phase phase;

	private int position;

	private readonly byte[] block = new byte[28];

	private readonly uint[] Q = new uint[4];

	private readonly uint[] R = new uint[4];

	private readonly uint[] S = new uint[4];

	private readonly MemoryStream stream = new MemoryStream();

	private readonly byte[] counter = new byte[8];

	private readonly byte[] buffer = new byte[72];

	public CounterModeState()
	{
		// A MemoryStream allows a position past its end, so a later write zero-fills the first
		// five bytes.
		stream.Position = 5L;
	}
}
