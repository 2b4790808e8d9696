/// <summary>
/// Stores the KeyBuffer that RandomFactory.sql returns for the given key.
/// </summary>
internal sealed class ReaderAdapter3 : HolderBase
{
    private KeyBuffer key;

    public ReaderAdapter3(KeyBuffer key)
    {
        this.key = RandomFactory.sql(key);
    }
}
