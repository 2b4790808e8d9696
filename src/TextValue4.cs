/// <summary>
/// A text value attached to a DeviceRecord, beside its numeric values.
/// </summary>
internal sealed class TextValue4
{
}
