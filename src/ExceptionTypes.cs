using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal abstract class ExceptionTypes
{
	public static readonly DataNode InfoLabel = new DataNode(StringTable.Get(2071143243));
	public static readonly DataNode ContextLabel = new DataNode(StringTable.Get(2071143280));
}
