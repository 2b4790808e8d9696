/// <summary>
/// Policy on a cipher suite holding a payload passed through ArrayHelper.Clone.
/// </summary>
internal sealed class WrappedKey : PolicyBase {
    internal readonly byte[] payload;
    public WrappedKey(CipherSuite suite, byte[] payload) : base(true, suite) {
        this.payload = ArrayHelper.Clone(payload);
    }
}
