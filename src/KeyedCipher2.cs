/// <summary>
/// Accepts a non-null key of at most 32 bytes, stores a clone of it, and keeps a context. It is
/// enabled only when the key is non-empty and a context is given, so an empty key is accepted but
/// leaves it disabled.
/// </summary>
internal sealed class KeyedCipher2 : KeyBlob {
    private readonly byte[] key;
    private readonly KeyContext context;
    private bool enabled;
    internal KeyedCipher2(byte[] key, KeyContext context) {
        if (key == null) {
            throw new System.ArgumentNullException(StringTable.Get(2070998989));
        }
        if (key.Length > 32) {
            throw new System.ArgumentException(StringTable.Get(2070999032), StringTable.Get(2070998941));
        }
        this.key = ArrayHelper.Clone(key);
        this.context = context;
        enabled = key.Length != 0 && context != null;
    }
}
