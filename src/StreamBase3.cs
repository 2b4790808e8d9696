/// <summary>
/// Read-only stream base of the crypto and compression streams: writing and seeking are refused,
/// reads go through the subclass. The package's BaseInputStream supplies exactly that.
/// </summary>
internal abstract class StreamBase3 : Org.BouncyCastle.Utilities.IO.BaseInputStream
{
}
