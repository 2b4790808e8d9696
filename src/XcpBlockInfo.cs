/// <summary>
/// The XCP block transfer settings of a protocol record.
/// </summary>
internal sealed class XcpBlockInfo
{
}
