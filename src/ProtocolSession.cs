/// <summary>
/// Session record holding a key identifier, primary and secondary providers each with an optional
/// parser, and a data source. Its version follows from the key identifier.
/// </summary>
internal sealed class ProtocolSession : AdapterBase {
    private readonly NumberWrapper version;
    private readonly KeyIdentifierExtension keyIdentifier;
    private readonly ProviderWrapper primaryProvider;
    private readonly KeyParser primaryParser;
    private readonly ProviderWrapper secondaryProvider;
    private readonly DataSource2 dataSource;
    private readonly KeyParser secondaryParser;
    public ProtocolSession(KeyIdentifierExtension keyIdentifier, ProviderWrapper primaryProvider, KeyParser primaryParser, ProviderWrapper secondaryProvider, DataSource2 dataSource, KeyParser secondaryParser) {
        // The identifier, both providers and the data source are required, while the two parsers
        // may be null.
        this.keyIdentifier = keyIdentifier ?? throw new System.ArgumentNullException(StringTable.Get(2071194770));
        this.primaryProvider = primaryProvider ?? throw new System.ArgumentNullException(StringTable.Get(2071194761));
        this.primaryParser = primaryParser;
        this.secondaryProvider = secondaryProvider ?? throw new System.ArgumentNullException(StringTable.Get(2071194756));
        this.dataSource = dataSource ?? throw new System.ArgumentNullException(StringTable.Get(2071194803));
        this.secondaryParser = secondaryParser;
        // Extended when the identifier reports extended, otherwise Basic. The field is readonly,
        // so the version stays fixed for the object's life.
        version = keyIdentifier.IsExtended() ? NumberWrapper.Extended : NumberWrapper.Basic;
    }
    public NumberWrapper Version {
        get {
            return version;
        }
    }
}
