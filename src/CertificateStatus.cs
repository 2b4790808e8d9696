/*
 * Holds a certificate type node, a collection source and a channel context given at construction;
 * the type and the context must not be null, while apnData is stored even when null.
 */
using System;

internal sealed class CertificateStatus : AdapterBase
{
    public CertificateStatus(DataNode tlsCertificateType, CollectionSource apnData, ChannelContext ocspResponse)
    {
        if (tlsCertificateType == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071142552));
        }
        if (ocspResponse == null)
        {
            throw new ArgumentNullException(StringTable.vqk(2071142551));
        }
        certificateType = tlsCertificateType;
        data = apnData;
        response = ocspResponse;
    }

    private readonly DataNode certificateType;

    private readonly CollectionSource data;

    private readonly ChannelContext response;
}
