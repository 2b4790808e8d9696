/// <summary>
/// An entry attached to a CustomerRecord.
/// </summary>
internal sealed class aje
{
}
