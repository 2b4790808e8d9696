using System.Text.Json.Serialization;
using App.Charting;

/// <summary>
/// The "$type" strings are stored in saved layouts. Renaming one stops existing files from loading,
/// and a new subclass needs its own entry to serialize. Note that the discriminators differ from
/// the class names.
/// </summary>
[JsonPolymorphic(TypeDiscriminatorPropertyName = "$type")]
[JsonDerivedType(typeof(LayoutParameterConfig4), "PredefinedParameterDialGauge")]
[JsonDerivedType(typeof(PredefinedRangeConfig), "PredefinedParameterBarGauge")]
[JsonDerivedType(typeof(LayoutParameterConfig2), "PredefinedParameterValueGauge")]
[JsonDerivedType(typeof(LayoutParameterConfig), "PredefinedParameterMeasurementsList")]
[JsonDerivedType(typeof(ParameterConfig), "PredefinedParameterTimeGraph")]
[JsonDerivedType(typeof(PredefinedLayoutParameter), "PredefinedParameterCharacteristicsList")]
[JsonDerivedType(typeof(LayoutParameterConfig3), "PredefinedParameterCharacteristicsEditorItem")]
public abstract class LayoutParameter
{
    #region Public Properties

    /// <summary>
    /// Type of predefined dialog.
    /// </summary>
    public LayoutGroupKind LayoutGroupType { get; set; }

    /// <summary>
    /// Name of tab.
    /// </summary>
    public string TabName { get; set; }

    /// <summary>
    /// Name of parameter.
    /// </summary>
    public string ParameterName { get; set; }

    /// <summary>
    /// Unit of parameter.
    /// </summary>
    public string UnitSymbol { get; set; }

    /// <summary>
    /// Decimals of parameter value.
    /// </summary>
    public int Decimals { get; set; }

    #endregion
}
