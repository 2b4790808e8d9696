/// <summary>
/// Options record whose enabled flag starts true; other fields keep their type defaults.
/// </summary>
public sealed class SessionOptions : NamedEntry2
{
	private string name;

	private SessionMode mode;

	private uint timeout;

	private bool enabled = true;

	internal SessionOptions()
	{
	}

	internal SessionOptions(int id)
		: base(id)
	{
	}
}
