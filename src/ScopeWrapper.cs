/// <summary>
/// A scope holding one cipher reference, stored as given with no null check.
/// </summary>
internal sealed class ScopeWrapper : ScopeBase {
    private readonly ICipher cipher;
    public ScopeWrapper(ICipher cipher) => this.cipher = cipher;
}
