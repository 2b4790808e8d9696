/// <summary>
/// Holds a key and a second byte array. The key is given as bytes or decoded from a string by
/// TextDecoder, and each byte array passes through ArrayHelper.CloneArray before it is stored.
/// </summary>
internal sealed class KeyIvPair : KeyMaterialBase {
    protected readonly byte[] Key;
    protected readonly byte[] Transform;

    public KeyIvPair(byte[] sessionKey, byte[] transform) {
        this.Key = ArrayHelper.CloneArray(sessionKey);
        this.Transform = ArrayHelper.CloneArray(transform);
    }
    public KeyIvPair(string algorithm, byte[] transform) {
        this.Key = TextDecoder.Decode(algorithm);
        this.Transform = ArrayHelper.CloneArray(transform);
    }
}
