/*
 * Reports whether the CPU supports PCLMULQDQ carry-less multiplication through the runtime's
 * intrinsics check; both nested fallback probes always report false.
 */
using System.Runtime.Intrinsics.X86;

internal static class IntrinsicsProbe
{
    internal static bool IsEnabled
    {
        get
        {
            return Pclmulqdq.IsSupported;
        }
    }

    internal static class SoftwareFallback
    {
        internal static bool IsEnabled
        {
            get
            {
                return false;
            }
        }
    }

    internal static class ManagedFallback
    {
        internal static bool IsEnabled
        {
            get
            {
                return false;
            }
        }
    }
}
