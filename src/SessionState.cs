/// <summary>
/// Holds a header plus a fresh state table and buffer for each instance.
/// </summary>
internal sealed class SessionState
{
	private StateTable table;

	private StateBuffer buffer;

	private Header2 header;

	internal SessionState(Header2 header)
	{
		table = new StateTable();
		buffer = new StateBuffer();
		this.header = header;
	}
}
