/// <summary>
/// A payload attached to a CustomerRecord.
/// </summary>
internal sealed class PayloadBox
{
}
