using System.Collections.Generic;
using System.Reflection;

static class AssemblyResolver
{
	private sealed class AssemblyEntry
	{
		private readonly string simpleName;

		private volatile Assembly assembly;

		internal AssemblyEntry(string simpleName)
		{
			this.simpleName = simpleName;
		}
	}

	private static readonly Assembly ownAssembly;

	private static volatile Dictionary<string, AssemblyEntry> entries;

	/// <summary>
	/// A per-thread flag, so each thread has its own value, starting false.
	/// </summary>
	[System.ThreadStatic]
	private static bool resolving;

	static AssemblyResolver()
	{
		ownAssembly = typeof(AssemblyResolver).Assembly;
	}
}
