/// <summary>
/// Immutable group of six integers, stored in readonly fields in argument order by the only
/// constructor.
/// </summary>
internal sealed class IntTuple6 : TupleBase
{
	private readonly int first;

	private readonly int second;

	private readonly int third;

	private readonly int fourth;

	private readonly int fifth;

	private readonly int sixth;

	internal IntTuple6(int first, int second, int third, int fourth, int fifth, int sixth)
	{
		this.first = first;
		this.second = second;
		this.third = third;
		this.fourth = fourth;
		this.fifth = fifth;
		this.sixth = sixth;
	}
}
