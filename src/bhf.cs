/// <summary>
/// The source a KeyedReader is read from.
/// </summary>
internal sealed class bhf
{
}
