/// <summary>
/// The timing parameters of a protocol.
/// </summary>
internal sealed class TimingRecord
{
}
