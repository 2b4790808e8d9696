/// <summary>
/// The header record of a flash-programming protocol.
/// </summary>
internal sealed class hfk
{
}
