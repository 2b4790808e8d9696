/// <summary>
/// Holds one key deriver, set once at construction.
/// </summary>
internal sealed class Owner
{
    private readonly IKeyDeriver _deriver;

    public Owner(IKeyDeriver deriver)
    {
        _deriver = deriver;
    }
}
