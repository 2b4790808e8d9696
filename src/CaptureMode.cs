/// <summary>
/// How a protocol session captures its history.
/// </summary>
public enum CaptureMode
{
	Default
}
