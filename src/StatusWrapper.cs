using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed partial class StatusWrapper : AdapterBase, ICertificateStore
{
    private readonly int kind;

    private readonly AdapterBase status;

    public StatusWrapper()
    {
        // The parameterless form means kind 0 paired with NullValues.Instance, so status is never
        // null.
        kind = 0;
        status = NullValues.Instance;
    }

    public StatusWrapper(KeyedSource2 source)
    {
        // A keyed source always yields kind 1.
        kind = 1;
        status = source ?? throw new System.ArgumentNullException(StringTable.Get(2071145846));
    }

    public StatusWrapper(int kind, AdapterBase status)
    {
        this.kind = kind;
        this.status = status ?? throw new System.ArgumentNullException(StringTable.Get(2071145837));
    }

    public StatusWrapper(CertificateReader reader)
    {
        // kind comes from the reader's version. The wrapper fails with ArgumentException when no
        // status can be resolved for that reader.
        kind = reader.GetVersion();
        status = ResolveStatus(reader) ?? throw new System.ArgumentException(StringTable.Get(2071185999) + TypeNames.Describe(reader), StringTable.Get(2071145752));
    }

    /// <summary>
    /// The choice behind a context tag: [0] good and [2] unknown are NULL, [1] revoked holds a
    /// KeyedSource2 (implicitly tagged). Any other tag gives null.
    /// </summary>
    private static AdapterBase ResolveStatus(CertificateReader reader)
    {
        if (reader.ayor())
        {
            switch (reader.TagNo)
            {
                case 0:
                case 2:
                    return NullValues.Instance;
                case 1:
                    return KeyedSource2.GetInstance(reader.GetBaseObject(false, 0x30));
            }
        }
        return null;
    }

    public AdapterBase Status
    {
        get
        {
            return status;
        }
    }
}
