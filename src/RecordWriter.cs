/// <summary>
/// Wraps the given block cipher in a new CipherProcessor, starting uninitialised with no state or
/// key buffer.
/// </summary>
internal sealed class RecordWriter : IBlockProcessor
{
	private CipherProcessor processor;

	private ProcessorState state;

	private bool initialised;

	private KeyBuffer keyBuffer;

	public RecordWriter(TableCipherBase input)
	{
		processor = new CipherProcessor(input);
	}
}
