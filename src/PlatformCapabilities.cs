/*
 * Computes two flags once, in the static constructor: whether the OS is Windows NT 6.0 or later,
 * and whether a feature is available.
 */
using System;

internal static partial class PlatformCapabilities
{
    private static readonly bool _isVistaOrLater;
    private static readonly bool _isFeatureAvailable;

    static PlatformCapabilities()
    {
        OperatingSystem os = Environment.OSVersion;
        _isVistaOrLater = os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 0);

        // The detailed check runs only when the first check passes, and any exception from it
        // leaves the flag false.
        if (CheckFeature())
        {
            try
            {
                _isFeatureAvailable = CheckFeature(os);
            }
            catch
            {
                _isFeatureAvailable = false;
            }
        }
    }
}
