using System.Collections.Generic;
using System.IO;
using System.Text.Json;

/// <summary>
/// Virtual measurements loaded from a catalog file.
/// </summary>
public sealed partial class Catalog
{
    private Dictionary<string, VirtualMeasurement> measurements = new Dictionary<string, VirtualMeasurement>();
    private string catalogFile;

    public Catalog(string path)
    {
        catalogFile = path;
        // A null, blank or missing path leaves the catalog empty and does not throw.
        if (!string.IsNullOrWhiteSpace(path))
        {
            if (File.Exists(path))
            {
                Load(path);
            }
        }
    }

    /// <summary>
    /// Reads the measurements (name to measurement, JSON) and parses each expression.
    /// </summary>
    public void Load(string path)
    {
        catalogFile = path;
        measurements = JsonSerializer.Deserialize<Dictionary<string, VirtualMeasurement>>(File.ReadAllText(path), JsonOptions.bbah)
            ?? new Dictionary<string, VirtualMeasurement>();
        foreach (VirtualMeasurement measurement in measurements.Values)
        {
            measurement.anez(measurement.originalExpressionString, measurement.virtualMeasurementName, measurement.virtualMeasurementDisplayName, measurement.virtualMeasurementNotes);
        }
    }

    public Dictionary<string, VirtualMeasurement> GetVirtualMeasurements()
    {
        return measurements;
    }

    public Dictionary<string, VirtualMeasurement> akrg()
    {
        return measurements;
    }

    /// <summary>
    /// Saves the given measurements to the given file, or with nulls the catalog's own to the
    /// file it came from.
    /// </summary>
    public void akrg(string path, Dictionary<string, VirtualMeasurement> toSave)
    {
        File.WriteAllText(path ?? catalogFile, JsonSerializer.Serialize(toSave ?? measurements, JsonOptions.bbah));
    }
}
