/// <summary>
/// Processes records through a block cipher.
/// </summary>
internal class CipherProcessor
{
    private readonly TableCipherBase cipher;

    public CipherProcessor(TableCipherBase cipher)
    {
        this.cipher = cipher;
    }
}
