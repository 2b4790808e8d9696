using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// The state of a throttle calibration, as the first byte of the ECU's status response holds
    /// it.
    /// </summary>
    public enum CalibrationState
    {
        [Description("Calibration running")]
        Pending = 0,
        [Description("Calibration successful")]
        CalibrationSuccessful = 1,
        [Description("Calibration failed")]
        CalibrationFailed = 2,
    }
}
