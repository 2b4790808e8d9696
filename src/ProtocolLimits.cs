using System;
using System.Collections.Generic;
using System.Security.Cryptography;

internal sealed class ProtocolLimits : Constants
{
	public static readonly int Size = 56;
}
