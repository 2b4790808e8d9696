/// <summary>
/// The verifier of a lattice signature engine, working on the engine's transform state.
/// </summary>
internal sealed class TableRecord
{
    private readonly Header2 header;

    internal TableRecord(Header2 header)
    {
        this.header = header;
    }
}
