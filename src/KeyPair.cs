/// <summary>
/// Holds two key parsers, first and second, with no null checks.
/// </summary>
internal sealed class KeyPair : AdapterBase
{
	private readonly KeyParser first;

	private readonly KeyParser second;

	public KeyPair(KeyParser first, KeyParser second)
	{
		this.first = first;
		this.second = second;
	}
}
