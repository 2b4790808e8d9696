/// <summary>
/// Write-only stream base of the crypto and compression streams: reading and seeking are refused,
/// writes go through the subclass. The package's BaseOutputStream supplies exactly that.
/// </summary>
internal abstract class StreamBase : Org.BouncyCastle.Utilities.IO.BaseOutputStream
{
}
