using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public sealed partial class CalibrationService
{
    
    private List<Alert> alerts = new List<Alert>();
    private string alertsFile;
    public CalibrationService(String fileName)
    {
        alertsFile = fileName;
        // A blank name or a missing file leaves the alert list empty instead of throwing.
        if (!String.IsNullOrWhiteSpace(fileName))
        {
            if (File.Exists(fileName))
            {
                Load(fileName);
                return;
            }
        }
    }

    /// <summary>
    /// Reads the alert list from its JSON file; later saves without a name go back to this file.
    /// </summary>
    public void Load(string fileName)
    {
        alertsFile = fileName;
        alerts = JsonSerializer.Deserialize<List<Alert>>(File.ReadAllText(fileName), JsonOptions.Options) ?? new List<Alert>();
    }

    public List<Alert> GetAlerts()
    {
        return alerts;
    }

    public void SetAlerts(List<Alert> newAlerts)
    {
        alerts = newAlerts ?? new List<Alert>();
    }

    /// <summary>
    /// Writes the given alerts to the given file (an export), or with nulls the service's own
    /// alerts to the file they came from.
    /// </summary>
    public void SaveAlerts(string fileName, List<Alert> alertsToSave)
    {
        if (fileName == null)
        {
            fileName = alertsFile;
        }
        File.WriteAllText(fileName, JsonSerializer.Serialize(alertsToSave ?? alerts, JsonOptions.Options));
    }
}
