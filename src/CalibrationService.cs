using System;
using System.Collections.Generic;
using System.IO;

public sealed partial class CalibrationService
{
    
    private List<Alert> alerts = new List<Alert>();
    public CalibrationService(String fileName)
    {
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
}
