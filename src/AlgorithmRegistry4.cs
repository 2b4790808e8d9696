internal sealed partial class AlgorithmRegistry4 : ContentCatalog {
    private bool completed;
    private int version;
    /// <summary>
    /// Holds RegistryEntry records, and each record keeps this registry as its owner.
    /// </summary>
    private readonly System.Collections.Generic.List<AlgorithmRegistry4.RegistryEntry> entries = new System.Collections.Generic.List<AlgorithmRegistry4.RegistryEntry>();
    private readonly System.Collections.Generic.HashSet<DataNode> nodes = new System.Collections.Generic.HashSet<DataNode>();
    /// <summary>
    /// Streams are keyed by content node, and dictionary keys are unique, so each node can map to
    /// at most one stream.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<DataNode, IByteStream> streams = new System.Collections.Generic.Dictionary<DataNode, IByteStream>();
    public AlgorithmRegistry4() {
    }
    public AlgorithmRegistry4(KeyBuffer buffer) : base(buffer) {
    }
    private sealed class RegistryEntry {
        private readonly AlgorithmRegistry4 owner;
        private readonly KeyIdentifierExtension identifier;
        private readonly ProviderWrapper digestProvider;
        private readonly DataNode encryptionOid;
        private readonly AttributeTable signedAttributes;
        private readonly AttributeTable unsignedAttributes;
        private readonly string encryptionName;
        private readonly ICipher cipher;
        /// <summary>
        /// The cipher is chosen before any field is stored, so an unsupported encryption name
        /// throws before the entry holds any state.
        /// </summary>
        internal RegistryEntry(AlgorithmRegistry4 owner, KeyMaterial key, KeyIdentifierExtension identifier, DataNode digestOid, DataNode encryptionOid, AttributeTable signedAttributes, AttributeTable unsignedAttributes) {
            string encryptionName = OidRegistry.GetEncryptionName(encryptionOid);
            // The combined name joins the digest name, a fixed separator from the string table,
            // and the encryption name.
            string algorithmName = OidRegistry.GetDigestName(digestOid) + StringTable.Get(2071129896) + encryptionName;
            ICipher cipher;
            // With signed attributes present, the combined digest-and-encryption name is used.
            // Without them, only two encryption names are accepted, and every other name reaches
            // the CatalogException below.
            if (signedAttributes != null) {
                cipher = NameRegistry.Create(algorithmName, true, key, owner.host);
            } else if (StringTable.Get(2071129920) == encryptionName) {
                cipher = NameRegistry.Create(StringTable.Get(2071129920), true, key, owner.host);
            } else if (StringTable.Get(2071129982) == encryptionName) {
                // This branch compares against one table name but creates the cipher under a
                // different table name.
                cipher = NameRegistry.Create(StringTable.Get(2071119226), true, key, owner.host);
            } else {
                throw new CatalogException(StringTable.Get(2071119208) + encryptionName + StringTable.Get(2071119134));
            }
            this.owner = owner;
            this.identifier = identifier;
            // The digest provider is resolved through the owner's provider factory from the digest
            // node, not from the key.
            digestProvider = owner.GetProviderFactory().Resolve(digestOid);
            this.encryptionOid = encryptionOid;
            this.signedAttributes = signedAttributes;
            this.unsignedAttributes = unsignedAttributes;
            this.encryptionName = encryptionName;
            this.cipher = cipher;
        }
    }
    private sealed partial class TeeStream : StreamBase {
        private readonly AlgorithmRegistry4 owner;
        private System.IO.Stream stream;
        private DataNode contentOid;
        private OutputSink firstSink;
        private OutputSink secondSink;
        private OutputSink thirdSink;
        private ContentWriter writer;
        /// <summary>
        /// Stores the three output sinks and the content writer for later use; the write overloads
        /// below touch only the wrapped stream.
        /// </summary>
        internal TeeStream(AlgorithmRegistry4 owner, System.IO.Stream stream, DataNode contentOid, OutputSink firstSink, OutputSink secondSink, OutputSink thirdSink, ContentWriter writer) {
            this.owner = owner;
            this.stream = stream;
            this.contentOid = contentOid;
            this.firstSink = firstSink;
            this.secondSink = secondSink;
            this.thirdSink = thirdSink;
            this.writer = writer;
        }
        /// <summary>
        /// All three write overloads forward straight to the wrapped stream, and none of them sends
        /// data to the sinks.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count) {
            stream.Write(buffer, offset, count);
        }
        public override void Write(System.ReadOnlySpan<byte> buffer) {
            stream.Write(buffer);
        }
        public override void WriteByte(byte value) {
            stream.WriteByte(value);
        }
        /// <summary>
        /// Complete runs only on explicit disposal, not on the finalizer path, and it runs before
        /// the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                Complete();
            }
            base.Dispose(disposing);
        }
    }
}
