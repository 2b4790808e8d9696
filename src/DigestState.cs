internal sealed class DigestState : DeflateState, IBitWriter, IBitReader
{
	private uint position;

	private uint length;

	private uint[] window;

	private uint hashHead;

	private uint hashShift;

	private uint matchLength;

	private uint[] previous;

	private uint pending;

	/// <summary>
	/// The mask 255 keeps values inside 0..255 when they are used as indexes.
	/// </summary>
	private uint mask = 255u;

	private bool isFirst = true;

	/// <summary>
	/// The buffer size starts at 66560 and the minimum match at 4.
	/// </summary>
	private uint bufferSize = 66560u;

	private uint minimumMatch = 4u;
}
