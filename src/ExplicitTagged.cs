/*
 * Holds either a certificate file or a tag number with an inner object, depending on which
 * constructor ran; the copy constructor carries all three fields over.
 */
using System;

internal class ExplicitTagged : AdapterBase, ICertificateStore
{
    private readonly CertificateFile file;
    private readonly int tagNumber;
    private readonly AdapterBase inner;

    [Obsolete("Use 'GetInstance' from tagged object instead")]
    public ExplicitTagged(int tagNumber, AdapterBase inner)
    {
        file = null;
        this.tagNumber = tagNumber;
        this.inner = inner;
    }

    internal ExplicitTagged(ExplicitTagged other)
    {
        file = other.file;
        tagNumber = other.tagNumber;
        inner = other.inner;
    }

    public ExplicitTagged(CertificateFile file)
    {
        // Only version 3 files are accepted, and a tagNumber of -1 then marks an instance that was
        // built from a file.
        if (file.Version != 3)
        {
            throw new ArgumentException(StringTable.Get(2071173879), StringTable.Get(2071173773));
        }
        this.file = file;
        tagNumber = -1;
        inner = null;
    }
}
