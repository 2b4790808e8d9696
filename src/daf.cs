/// <summary>
/// Sets up a CCP master.
/// </summary>
internal static class daf
{
    /// <summary>
    /// Gives the master its settings. The header has been handed to the master's constructor.
    /// </summary>
    internal static void yiv(fiw master, btb settings, ImageHeader header)
    {
        master.settings = settings;
    }
}
