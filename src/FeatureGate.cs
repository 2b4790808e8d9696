/// <summary>
/// Passes on IntrinsicsProbe.IsEnabled, read afresh on each access.
/// </summary>
internal static class FeatureGate
{
	internal static bool IsEnabled => IntrinsicsProbe.IsEnabled;
}
