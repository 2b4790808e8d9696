/// <summary>
/// An immutable option set: capture mode, quality tier, a history count and a maximum history age.
/// These default to Default, Standard, 0 and 0, and are stored unchecked.
/// </summary>
public sealed class ProtocolOptions
{
	private readonly CaptureMode captureMode;

	private readonly QualityTier qualityTier;

	private readonly ushort maximumHistory;

	private readonly uint maximumHistoryAge;

	public ProtocolOptions(CaptureMode captureMode = CaptureMode.Default, QualityTier qualityTier = QualityTier.Standard, ushort maximumHistory = 0, uint maximumHistoryAge = 0u)
	{
		this.captureMode = captureMode;
		this.qualityTier = qualityTier;
		this.maximumHistory = maximumHistory;
		this.maximumHistoryAge = maximumHistoryAge;
	}
}
