/// <summary>
/// The option names of an A2L interface element. The ASAP2 area owns it; XcpSettings2 only
/// creates one.
/// </summary>
internal sealed class DelimitedStringSet
{
}
