/*
 * Holds a data source with an optional issuer name set and serial number, and prints the source
 * bytes as hex. Both constructors validate before storing anything, so either both the resolver
 * and the serial are null or both are set.
 */
using Org.BouncyCastle.Math;

internal partial class CertificateHolder : AdapterBase
{
    private readonly DataSource2 source;
    private readonly NameResolver resolver;
    private readonly NumberWrapper serial;

    public CertificateHolder(byte[] data, NameResolver resolver, BigInteger serialNumber)
    {
        // A null serial stays null rather than being wrapped, so Validate can pair it with a null
        // resolver.
        NumberWrapper wrapped = serialNumber == null ? null : new NumberWrapper(serialNumber);
        Validate(resolver, wrapped);
        source = DefaultProvider.FromBytes(data);
        this.resolver = resolver;
        serial = wrapped;
    }

    public CertificateHolder(DataSource2 source, NameResolver resolver, NumberWrapper serial)
    {
        Validate(resolver, serial);
        this.source = source;
        this.resolver = resolver;
        this.serial = serial;
    }

    public override string ToString()
    {
        string text = source == null ? StringTable.Get(2071156088) : ByteCodec.ToHex(source.GetBytes());
        return StringTable.Get(2071156087) + text + StringTable.Get(2071176132);
    }

    /// <summary>
    /// The issuer names and the serial number come together or not at all.
    /// </summary>
    private static void Validate(NameResolver resolver, NumberWrapper serial)
    {
        if ((resolver == null) != (serial == null))
        {
            throw new System.ArgumentException("issuer and serial number must be given together");
        }
    }
}
