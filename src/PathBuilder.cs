/// <summary>
/// Builds four strings from one name, each placing it between a different table prefix and a shared
/// table suffix, all computed once at construction.
/// </summary>
internal sealed class PathBuilder
{
	private readonly string pathA;

	private readonly string pathB;

	private readonly string pathC;

	private readonly string pathD;

	internal PathBuilder(string name)
	{
		pathA = StringTable.Get(2071001588) + name + StringTable.Get(2071106857);
		pathB = StringTable.Get(2070987108) + name + StringTable.Get(2071106857);
		pathC = StringTable.Get(2071001498) + name + StringTable.Get(2071106857);
		pathD = StringTable.Get(2070987023) + name + StringTable.Get(2071106857);
	}
}
