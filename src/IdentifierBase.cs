internal abstract partial class IdentifierBase
{
    /// <summary>
    /// Shared prefix text, read from the string table once when the type is initialized.
    /// </summary>
    public static readonly string Prefix = StringTable.Get(2071053041);

    private sealed partial class KeyValueEntry : ITransformer
    {
        private readonly DigestHandle engine;
        private readonly FingerprintSource source;

        internal KeyValueEntry(DigestHandle engine, FingerprintSource source)
        {
            this.engine = engine;
            this.source = source;
        }
    }
}
