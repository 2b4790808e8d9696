/// <summary>
/// Holds a cipher engine and a direction flag, both fixed at construction; the constructor does not
/// set the code field.
/// </summary>
internal sealed class EncryptingStream : IHashState {
    private CodeBase code;
    private readonly bool forEncryption;
    private readonly TableCipherBase cipher;
    internal EncryptingStream(TableCipherBase cipher, bool forEncryption) {
        this.cipher = cipher;
        this.forEncryption = forEncryption;
    }
}
