using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// The memory operations offered by the tune read/write window; the value is the key of its
    /// operation list.
    /// </summary>
    public enum CalibrationMode
    {
        [Description("Read tune")]
        ReadTune = 0,
        [Description("Read calibration")]
        ReadCalibration = 1,
        [Description("Write entire tune")]
        WriteEntire = 2,
    }
}
