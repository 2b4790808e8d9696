/// <summary>
/// Keeps the counter stream passed to its constructor in a read-only field.
/// </summary>
internal sealed class ChfHolder : Fragment
{
    private readonly CounterStreamBase stream;

    internal ChfHolder(CounterStreamBase stream)
    {
        this.stream = stream;
    }
}
