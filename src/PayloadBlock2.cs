/// <summary>
/// A versioned item at a position and exit state that carries a byte payload, stored as given.
/// </summary>
internal sealed class PayloadBlock2 : VersionedItem
{
    internal readonly byte[] Payload;

    internal PayloadBlock2(int pos, int exitState, byte[] state)
        : base(pos, exitState)
    {
        Payload = state;
    }
}
