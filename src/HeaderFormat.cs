/// <summary>
/// OpenPGP packet header format: the current (new) format or the legacy (old) one.
/// </summary>
internal enum HeaderFormat
{
	Current,
	Legacy
}
