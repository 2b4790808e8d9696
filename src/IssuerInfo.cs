/*
 * Pairs an issuer name with a serial number, taken either from explicit arguments or from a
 * certificate.
 */
using System;

internal sealed class IssuerInfo : AdapterBase
{
    private readonly Grammar issuer;
    private readonly NumberWrapper serialNumber;

    /// <summary>
    /// Only the issuer is null-checked here; the serial is wrapped as given.
    /// </summary>
    public IssuerInfo(Grammar issuer, Org.BouncyCastle.Math.BigInteger serialNumber)
    {
        this.issuer = issuer ?? throw new ArgumentNullException(StringTable.Get(2071148039));
        this.serialNumber = new NumberWrapper(serialNumber);
    }

    public IssuerInfo(Grammar issuer, NumberWrapper serialNumber)
    {
        this.issuer = issuer ?? throw new ArgumentNullException(StringTable.Get(2071148082));
        this.serialNumber = serialNumber ?? throw new ArgumentNullException(StringTable.Get(2071148073));
    }

    /// <summary>
    /// Both parts are taken from the certificate without null checks.
    /// </summary>
    public IssuerInfo(CertificateFile certificate)
    {
        issuer = certificate.GetIssuer();
        serialNumber = certificate.GetSerialNumber();
    }

    [Obsolete("Use 'Issuer' property instead")]
    public Grammar Name
    {
        get { return issuer; }
    }
}
