/// <summary>
/// An immutable holder of four integers, stored as given with no checks.
/// </summary>
internal sealed class Quad : AdapterBase
{
	private readonly int first;

	private readonly int second;

	private readonly int third;

	private readonly int fourth;

	public Quad(int first, int second, int third, int fourth)
	{
		this.first = first;
		this.second = second;
		this.third = third;
		this.fourth = fourth;
	}
}
