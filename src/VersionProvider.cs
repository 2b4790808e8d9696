/*
 * Reads the version from a secure buffer at construction and throws VersionException unless
 * version.HasValue(0) holds; the other fields keep their defaults.
 */
using System;

internal sealed class VersionProvider {
    private SecureBuffer buffer;
    private NumberWrapper version;
    private IPosition position;
    private bool firstFlag;
    private bool secondFlag;
    public VersionProvider(SecureBuffer buffer) {
        this.buffer = buffer;
        version = buffer.GetVersion();
        if (!version.HasValue(0)) {
            throw new VersionException(StringTable.Get(2071193492));
        }
    }
    public NumberWrapper Version {
        get {
            return version;
        }
    }
}
