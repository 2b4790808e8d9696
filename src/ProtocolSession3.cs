using System.Collections.Generic;

internal sealed class ProtocolSession3 : Key2
{
    private readonly bool isClient;
    private int state;
    private readonly BitBuffer bits = new BitBuffer();
    private static readonly byte[] EmptyBlock = new byte[15];
    private readonly BitCollector collector = new BitCollector();
    public ProtocolSession3(bool isClient)
    {
        this.isClient = isClient;
    }
}
