/// <summary>
/// The cipher a channel uses before keys are agreed: records pass unchanged.
/// </summary>
internal static class CipherDefaults
{
    internal static readonly CipherBase None = new NullCipher();

    private sealed class NullCipher : CipherBase
    {
    }
}
