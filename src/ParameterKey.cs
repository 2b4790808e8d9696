/*
 * Keys a parameter by layout group, tab, subwindow type and name; equality compares all four.
 */
using App.Charting;

public sealed record ParameterKey(LayoutGroupKind layoutGroupType, string tabName, string subwindowType, string parameterName);
