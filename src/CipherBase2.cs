internal abstract partial class CipherBase2 : IKeyDeriver
{
    private readonly IValidator validator;
    private readonly int strength;
    private readonly Fragment fragment;
    private DerivationParameters parameters;
    private Identifier2[] identifiers;
    private Identifier2 current;
    private Identifier2 previous;
    private KeyBlob keyBlob;
    private object syncRoot;
    private bool initialized;
    internal CipherBase2(IValidator validator, int strength)
    {
        this.validator = validator;
        this.strength = strength;
        this.fragment = CreateFragment(validator, strength);
    }
    /// <summary>
    /// Seeded once per process from the current UTC ticks.
    /// </summary>
    private static long seed = System.DateTime.UtcNow.Ticks;
}
