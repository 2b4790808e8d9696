/// <summary>
/// Gathers the bits of a key-exchange session.
/// </summary>
internal sealed class BitCollector
{
}
