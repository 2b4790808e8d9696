/*
 * Keeps a field factory, a data provider and, when built from a point, that point normalized; the
 * constructor without a point requires both factory and provider.
 */
using System;

internal sealed class KeyContext : AdapterBase
{
    private readonly DataSource2 provider;
    private readonly IFieldFactory factory;
    private FingerprintSource point;

    public KeyContext(FingerprintSource point, bool compressed)
    {
        factory = point.GetFactory();
        this.point = point.Normalize();
        // The provider wraps the encoding of the point as passed in, not the normalized copy kept
        // in the field.
        provider = new DefaultProvider(point.Encode(compressed));
    }

    public KeyContext(IFieldFactory factory, DataSource2 provider)
    {
        this.factory = factory ?? throw new ArgumentNullException(StringTable.Get(2071107292));
        point = null;
        this.provider = provider ?? throw new ArgumentNullException(StringTable.Get(2071107275));
    }
}
