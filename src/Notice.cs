/// <summary>
/// A notice attached to a CustomerRecord.
/// </summary>
internal sealed class Notice
{
}
