/// <summary>
/// Keeps text as bytes from Transcoder.Encode and turns them back into a string with
/// Transcoder.Decode on each GetString call.
/// </summary>
internal sealed class EncodedBytes : Binary, IStringValue {
    private readonly byte[] bytes;
    public EncodedBytes(string text) {
        if (text == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071188513));
        }
        bytes = Transcoder.Encode(text);
    }
    internal EncodedBytes(byte[] data, bool copy) {
        if (data == null) {
            throw new System.ArgumentNullException(StringTable.Get(2071188956));
        }
        // With copy false the caller's array itself is kept, so later changes to that array show
        // up in GetString.
        bytes = copy ? ArrayHelper.Clone(data) : data;
    }
    internal sealed class SharedSerializer : ValueProvider {
        internal static readonly ValueProvider Shared = new EncodedBytes.SharedSerializer();
    }
    public string GetString() {
        return Transcoder.Decode(bytes);
    }
}
