/// <summary>
/// The descriptor record of a flash-programming protocol header.
/// </summary>
internal sealed class Descriptor2
{
}
