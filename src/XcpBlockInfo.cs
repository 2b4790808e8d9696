/// <summary>
/// The block-mode settings of an A2L XCP protocol layer. The ASAP2 area owns it; XcpSettings2 only
/// declares it.
/// </summary>
internal sealed class XcpBlockInfo
{
}
