/*
 * Keeps a file path, which is rejected when null and otherwise stored after Handler.Normalize,
 * alongside a key factory and a key buffer.
 */
using System;

internal sealed class NamedResource : IStateHolder
{
	private readonly string filepath;

	private KeyFactory keyFactory;

	private KeyBuffer keyBuffer;

	public NamedResource(string filepath)
	{
		if (filepath == null)
		{
			throw new ArgumentNullException(StringTable.Decode(2071091910));
		}
		this.filepath = Handler.Normalize(filepath);
	}
}
