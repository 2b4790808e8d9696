/// <summary>
/// Describes a protocol alert.
/// </summary>
internal sealed class AlertDescription
{
}
