/// <summary>
/// One entry of a typed entry list.
/// </summary>
internal sealed class TlsEntry
{
}
