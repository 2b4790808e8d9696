/*
 * Wraps one of a SourceReader, a NameResolver or an ElementBuffer and reports a version number
 * beside it. The CertificateReader constructor picks a wrapped object by tag and sets the version
 * to 0. The reader and resolver constructors take the version from the caller, and the buffer
 * constructor fixes it at 1. Each constructor assigns only one of the three fields.
 */
using System;

internal sealed class VersionedSourceAdapter : AdapterBase
{
    private readonly SourceReader reader;
    private readonly NameResolver resolver;
    private readonly ElementBuffer buffer;
    private readonly int version;

    public VersionedSourceAdapter(CertificateReader certificateReader)
    {
        // Tag 0 is checked first, so a reader carrying both tags is read as a SourceReader. A
        // reader with neither tag is rejected.
        if (certificateReader.HasTag(0))
        {
            reader = SourceReader.Create(certificateReader, true);
        }
        else if (certificateReader.HasTag(1))
        {
            resolver = NameResolver.Create(certificateReader, true);
        }
        else
        {
            throw new ArgumentException(StringTable.Lookup(2071157937));
        }
        version = 0;
    }

    public VersionedSourceAdapter(SourceReader reader, int version)
    {
        this.reader = reader;
        this.version = version;
    }

    public VersionedSourceAdapter(NameResolver resolver, int version)
    {
        this.resolver = resolver;
        this.version = version;
    }

    public VersionedSourceAdapter(ElementBuffer buffer)
    {
        this.buffer = buffer;
        version = 1;
    }

    public int Version
    {
        get { return version; }
    }
}
