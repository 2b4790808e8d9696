/// <summary>
/// A name with an optional index, 0 unless given, and a label that keeps its default string unless
/// the third constructor sets it.
/// </summary>
internal sealed class ResourceLocator : LogProvider
{
	public readonly string Name;

	public readonly int Index;

	private int count;

	public string Label = "eecymk4M9CRPE6a";

	public ResourceLocator(string name)
	{
		Name = name;
	}

	public ResourceLocator(string name, int index)
	{
		Name = name;
		Index = index;
	}

	public ResourceLocator(string name, string label)
		: this(name)
	{
		Label = label;
	}
}
