/*
 * Base state shared by handshake subclasses: offered and selected cipher suites, compressions,
 * extensions, server names, groups, key exchange and flags. Only the handshake-hash dictionary is
 * created here, one per instance; after construction the other collections are null and the flags
 * are false or zero.
 */
#nullable disable

using System.Collections.Generic;

internal abstract class HandshakeState2 : HandshakeBase, IParameterSink, IParameterBase {
    protected ProfileData profile;
    protected Identifier2[] identifiers;
    protected readonly System.Collections.Generic.IDictionary<int, byte[]> handshakeHashes =
        new System.Collections.Generic.Dictionary<int, byte[]>();

    protected int[] cipherSuites;
    protected int[] compressions;
    protected System.Collections.Generic.IDictionary<int, byte[]> extensions;
    protected bool secureRenegotiation = false;
    protected short cipherSuite = 0;
    protected bool encryptThenMac = false;
    protected bool optionFlag = false;
    protected ExtensionEntry keyExchange;
    protected IList<TypedValue> pendingEntries;
    protected IList<TaggedValue2> serverNames;
    protected int pskIndex;
    protected IList<NamedGroup> supportedGroups;
    protected NamedGroup selectedGroup = null;

    public HandshakeState2(IValidator parameters) : base(parameters) { }
}
