/// <summary>
/// Saved settings of a time graph ("PredefinedParameterTimeGraph"): the common ones only.
/// </summary>
public sealed class ParameterConfig : LayoutParameter
{
}
