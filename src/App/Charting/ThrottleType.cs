using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// The throttle the tune is set up for, as the tune's throttle type value holds it.
    /// </summary>
    public enum ThrottleType
    {
        [Description("Drive by wire")]
        DriveByWire = 0,
        [Description("Drive by cable")]
        DriveByCable = 1,
        [Description("Dual throttle body")]
        DualThrottleBody = 2,
    }
}
