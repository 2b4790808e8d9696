/// <summary>
/// Job over RequestArgs carrying a byte buffer holder, three optional codes, options and an
/// identifier.
/// </summary>
internal sealed class ExportJob2 : JobBase<RequestArgs>
{
    public WeakArrayHolder<byte> buffer;
    public OptionalCode primary;
    public StringHandleCache options;
    public OptionalCode secondary;
    public OptionalCode tertiary;
    public OptionalId identifier;
}
