/// <summary>
/// Describes the curve agreed in a handshake.
/// </summary>
internal sealed class CurveDescriptor
{
}
