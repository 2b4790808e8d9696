using System;
using System.Collections.Generic;
using System.Threading;

internal sealed class SharedDefault : SingletonBase
{
	/// <summary>
	/// One instance is created during type initialization and shared by every user.
	/// </summary>
	public static readonly SharedDefault Default = new SharedDefault();
}
