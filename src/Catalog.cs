using System.Collections.Generic;
using System.IO;

/// <summary>
/// Virtual measurements loaded from a catalog file.
/// </summary>
public sealed partial class Catalog
{
    private Dictionary<string, VirtualMeasurement> measurements = new Dictionary<string, VirtualMeasurement>();

    public Catalog(string path)
    {
        // A null, blank or missing path leaves the catalog empty and does not throw.
        if (!string.IsNullOrWhiteSpace(path))
        {
            if (File.Exists(path))
            {
                Load(path);
            }
        }
    }
}
