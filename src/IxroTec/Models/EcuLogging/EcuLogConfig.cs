using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxroTec.Models.EcuLogging;

/// <summary>
/// The stand-alone (on-ECU) logging configuration: the measurements the control unit logs by
/// itself, each with its rate.
/// </summary>
public sealed class EcuLogConfig
{
    /// <summary>
    /// At most this many measurements, and this many bytes a second, fit the control unit's log.
    /// </summary>
    public const int MaxMeasurements = 300;

    public const int Capacity = 435000;

    public ObservableCollection<MeasurementAndFrequency> SelectedMeasurements { get; set; } = new ObservableCollection<MeasurementAndFrequency>();

    [JsonIgnore]
    public ObservableCollection<MeasurementAndFrequency> AvailableMeasurements { get; set; } = new ObservableCollection<MeasurementAndFrequency>();

    /// <summary>
    /// The rate a newly selected measurement gets.
    /// </summary>
    public int DefaultFrequency { get; set; } = 10;

    /// <summary>
    /// Set when the configuration is to be written to the control unit.
    /// </summary>
    [JsonIgnore]
    public bool HasChanges { get; set; }

    /// <summary>
    /// True when the selection can't be logged: a measurement without a rate, more measurements
    /// or more bytes a second than the control unit's log takes.
    /// </summary>
    public bool HasAnyCondition()
    {
        if (SelectedMeasurements == null)
        {
            return false;
        }
        return SelectedMeasurements.Any(m => m.Frequency <= 0)
            || SelectedMeasurements.Count > MaxMeasurements
            || SelectedMeasurements.Sum(m => m.Size * m.Frequency) > Capacity;
    }

    /// <summary>
    /// The configuration as the control unit stores it (UTF-8 JSON of the selection).
    /// </summary>
    public byte[] ToBytes()
    {
        return JsonSerializer.SerializeToUtf8Bytes(this);
    }
}
