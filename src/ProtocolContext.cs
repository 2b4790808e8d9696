/*
 * Holds a key pair, a message parser, an output target and an extra parser, plus a version derived
 * from them.
 */
using System;

internal sealed class ProtocolContext : AdapterBase {
    private readonly NumberWrapper version;
    private readonly KeyPair keyPair;
    private readonly KeyParser messageParser;
    private readonly OutputTarget output;
    private readonly KeyParser extraParser;
    public ProtocolContext(KeyPair keyPair, KeyParser messageParser, OutputTarget output, KeyParser extraParser) {
        // ComputeVersion runs before the null checks below, so it receives the arguments
        // unchecked.
        this.version = ComputeVersion(keyPair, messageParser, extraParser);
        this.keyPair = keyPair;
        this.messageParser = messageParser ?? throw new ArgumentNullException(StringTable.GetString(2071192153));
        this.output = output ?? throw new ArgumentNullException(StringTable.GetString(2071192148));
        this.extraParser = extraParser;
    }
    public NumberWrapper Version {
        get {
            return this.version;
        }
    }
}
