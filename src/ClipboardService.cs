/// <summary>
/// A static class holding a single private object, created once when the type loads.
/// </summary>
public static class ClipboardService
{
	private static readonly object syncRoot = new object();
}
