/*
 * Holds version, source, projection, base and extension values. source, projection and baseWrapper
 * are required, a null version falls back to DefaultVersion, and extensions may be null.
 */
using System;

internal sealed class VersionedContext : AdapterBase
{
    private readonly NumberWrapper version;
    private readonly bool flag;
    private readonly SourceWrapper4 source;
    private readonly Projection projection;
    private readonly BaseWrapper2 baseWrapper;
    private readonly ExtensionTable extensions;

    public VersionedContext(NumberWrapper version, SourceWrapper4 source, Projection projection, BaseWrapper2 baseWrapper, ExtensionTable extensions)
    {
        // flag is always false after this constructor. Each required argument throws
        // ArgumentNullException as soon as it is found to be null, in parameter order.
        this.version = version ?? DefaultVersion;
        flag = false;
        this.source = source ?? throw new ArgumentNullException(StringTable.vqk(2071145061));
        this.projection = projection ?? throw new ArgumentNullException(StringTable.vqk(2071144976));
        this.baseWrapper = baseWrapper ?? throw new ArgumentNullException(StringTable.vqk(2071144975));
        this.extensions = extensions;
    }

    /// <summary>
    /// NumberWrapper.zuv is read once, when the type is initialised, and every instance built with
    /// a null version shares it.
    /// </summary>
    private static readonly NumberWrapper DefaultVersion = NumberWrapper.zuv;

    public NumberWrapper Version
    {
        get { return version; }
    }
}
