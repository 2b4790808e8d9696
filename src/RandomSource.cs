/// <summary>
/// Keeps a required RandomNumberGenerator and a flag. The nested RandomSourceState holds the same
/// two values plus a length, and its constructor accepts them without any check.
/// </summary>
internal sealed class RandomSource : INodeProvider
{
    private readonly System.Security.Cryptography.RandomNumberGenerator generator;
    private readonly bool flag;

    public RandomSource(System.Security.Cryptography.RandomNumberGenerator generator, bool flag)
    {
        this.generator = generator ?? throw new System.ArgumentNullException(StringTable.vqk(2071043342));
        this.flag = flag;
    }

    private sealed class RandomSourceState : Definition
    {
        private readonly System.Security.Cryptography.RandomNumberGenerator generator;
        private readonly bool flag;
        private readonly int length;

        internal RandomSourceState(System.Security.Cryptography.RandomNumberGenerator generator, bool flag, int length)
        {
            this.generator = generator;
            this.flag = flag;
            this.length = length;
        }
    }
}
