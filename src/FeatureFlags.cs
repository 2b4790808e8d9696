internal static partial class FeatureFlags
{
    /// <summary>
    /// Set once by the static constructor, before any member of the class is used.
    /// </summary>
    private static readonly bool _enabled;
    
    static FeatureFlags()
    {
        FeatureFlags._enabled = FeatureFlags.DetectEnabled();
    }
}
