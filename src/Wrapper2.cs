/*
 * Exposes one required DataSource2 through Value. A null source throws ArgumentNullException when
 * the wrapper is constructed.
 */
using System;

internal sealed class Wrapper2 : AdapterBase
{
    private readonly DataSource2 source;

    public Wrapper2(DataSource2 source)
    {
        this.source = source ?? throw new ArgumentNullException(StringTable.Get(2071191255));
    }

    public DataSource2 Value
    {
        get { return source; }
    }
}
