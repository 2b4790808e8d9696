using System.Collections.Generic;

/// <summary>
/// A live source of measurement values, such as the connected ECU, that the sweep scheduler polls.
/// </summary>
public interface xb
{
    /// <summary>
    /// The measurement of that name, or null when the source has none.
    /// </summary>
    MeasurementInfo FindMeasurement(string name);

    /// <summary>
    /// The present values of the measurements, in their order; null where a value could not be read.
    /// </summary>
    double?[] ReadValues(IReadOnlyList<MeasurementInfo> measurements);
}
