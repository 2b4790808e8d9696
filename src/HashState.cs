/// <summary>
/// A TableCipherBase with a fixed 16-byte block and a four-word state, not initialised when built.
/// </summary>
internal sealed class HashState : TableCipherBase
{
	public int GetBlockSize() => 16;
	private static readonly byte[] table;

	private bool initialised;

	private bool forEncryption;

	private readonly uint[] state = new uint[4];

	public HashState()
	{
		initialised = false;
	}
}
