/*
 * Holds either signature data or a bff signed structure, depending on the constructor used,
 * leaving the other field null. The DataSource2 and bff constructors reject null themselves.
 */
using System;

internal sealed class GuardOptions : AdapterBase, ICertificateStore
{
    public GuardOptions(byte[] signatureData)
    {
        this.signature = DefaultProvider.nzj(signatureData);
    }

    public GuardOptions(DataSource2 signatureData)
    {
        this.signature = signatureData ?? throw new ArgumentNullException(StringTable.vqk(2071188325));
    }

    public GuardOptions(bff cms_signed)
    {
        this.signedData = cms_signed ?? throw new ArgumentNullException(StringTable.vqk(2071188240));
    }

    private readonly DataSource2 signature;

    private readonly bff signedData;
}
