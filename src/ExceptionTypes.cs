using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal abstract class ExceptionTypes
{
	public static readonly DataNode InfoLabel = new DataNode(StringTable.Get(2071143243));
	public static readonly DataNode ContextLabel = new DataNode(StringTable.Get(2071143280));

	// Identifiers read elsewhere that the table did not hold; each stands as its own
	// identifier named after the table and member.
	public static readonly DataNode Type8 = new DataNode(nameof(ExceptionTypes) + "." + nameof(Type8));
	public static readonly DataNode Type9 = new DataNode(nameof(ExceptionTypes) + "." + nameof(Type9));
	public static readonly DataNode TypeA = new DataNode(nameof(ExceptionTypes) + "." + nameof(TypeA));
	public static readonly DataNode TypeB = new DataNode(nameof(ExceptionTypes) + "." + nameof(TypeB));
}
