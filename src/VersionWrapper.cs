/*
 * Exposes a module's version as an int, read and converted from the module on every access.
 */
using System;

internal sealed class VersionWrapper : VersionBase
{
    private readonly ModuleDescriptor _module;

    public VersionWrapper(ModuleDescriptor module)
    {
        _module = module ?? throw new ArgumentNullException(StringTable.Get(2070997442));
    }

    public int Version
    {
        get { return _module.Version.ToInt32(); }
    }
}
