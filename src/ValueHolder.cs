/// <summary>
/// A value attached to a CustomerRecord.
/// </summary>
internal sealed class ValueHolder
{
}
