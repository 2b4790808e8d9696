/*
 * Stores the key buffer it is given, without copying or checking it.
 */
#nullable enable

internal sealed class SourceHolder3 : HolderBase
{
	public SourceHolder3(KeyBuffer keyBuffer)
	{
		source = keyBuffer;
	}

	private readonly KeyBuffer source;
}
