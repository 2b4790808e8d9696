/*
 * Holds five values built from byte arrays plus an optional encoding. Only version 0 is accepted,
 * and Version always reports 0.
 */
using System;

internal sealed class ParameterSet4 : CertificateIdentifier
{
    private readonly DataSource2 first;
    private readonly DataSource2 second;
    private readonly DataSource2 third;
    private readonly DataSource2 fourth;
    private readonly DataSource2 fifth;
    private readonly ByteArrayEncoding encoding;

    public ParameterSet4(int version, byte[] first, byte[] second, byte[] third, byte[] fourth, byte[] fifth, ByteArrayEncoding encoding = null)
    {
        // Any nonzero version throws a plain Exception before any value is converted.
        if (version != 0)
        {
            throw new Exception(StringTable.Get(2071006163));
        }
        this.first = DefaultProvider.FromUnsignedBytes(first);
        this.second = DefaultProvider.FromUnsignedBytes(second);
        this.third = DefaultProvider.FromUnsignedBytes(third);
        this.fourth = DefaultProvider.FromUnsignedBytes(fourth);
        this.fifth = DefaultProvider.FromUnsignedBytes(fifth);
        // The encoding may stay null, its default.
        this.encoding = encoding;
    }

    public int Version
    {
        get { return 0; }
    }
}
