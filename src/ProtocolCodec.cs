/// <summary>
/// Decoder holding a big-integer engine, codec options and a digest, plus two byte prefixes decoded
/// once from the string table when the type initializes.
/// </summary>
internal sealed class ProtocolCodec : IDataDecoder {
    private static readonly byte[] FirstPrefix = Transcoder.Decode(StringTable.Get(2071071661));
    private static readonly byte[] SecondPrefix = Transcoder.Decode(StringTable.Get(2070977010));
    protected readonly BigIntegerPair engine;
    protected readonly CodecOptions options;
    protected readonly IDigest2 provider;
    public ProtocolCodec(BigIntegerPair engine, CodecOptions options, IDigest2 provider) {
        this.engine = engine;
        this.options = options;
        this.provider = provider;
    }
}
