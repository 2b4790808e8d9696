/*
 * At construction, fills a new bsr buffer from the source's entry. When uay() holds, it uses nfr
 * with a part read by ByteStreamReader; otherwise it uses nfq with two HeaderInfo values.
 */
using System;
using System.IO;

internal sealed class TokenBlobLoader : DescriptorBase
{
    private readonly gbw source;

    internal TokenBlobLoader(gbw source, IStreamFactory streamFactory)
        : base(source.bmvp(), streamFactory)
    {
        Buffer = new bsr();
        this.source = source;
        ccs entry = source.amuw();
        try
        {
            if (entry.uay())
            {
                ByteStreamReader reader = ByteStreamReader.akri(entry.ID);
                Buffer.nfr(reader.sxb(StringTable.vqk(2071181369)));
            }
            else
            {
                HeaderInfo header = HeaderInfo.qfb(entry.ID);
                Buffer.nfq(header.qfb());
                Buffer.nfq(header.bkof().Value);
            }
        }
        catch (IOException)
        {
            // An IOException while reading the entry surfaces to callers as an ArgumentException.
            throw new ArgumentException(StringTable.vqk(2071120990));
        }
    }
}
