using System;
using System.Collections.Generic;

internal sealed partial class SeededBlob : KeyFactory
{
	private readonly byte[] seed;

	public SeededBlob(KeyFactory factory, byte[] seedBytes)
		: base(factory.GetArgument1(), factory.GetArgument2(), factory.GetArgument3(), factory.GetArgument4(), factory.GetArgument5())
	{
		// The seed goes through CopySeed rather than being stored directly.
		seed = CopySeed(seedBytes);
	}
}
