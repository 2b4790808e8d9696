/// <summary>
/// A payload with an optional tag. The one-argument constructor leaves tag null, and the other
/// wraps tagNo with NumberWrapper.zvd. Contents pass through DefaultProvider.nzj in both.
/// </summary>
internal sealed class TaggedPayload : AdapterBase
{
    private readonly NumberWrapper tag;
    private readonly DataSource2 contents;

    public TaggedPayload(byte[] contents)
    {
        this.tag = null;
        this.contents = DefaultProvider.nzj(contents);
    }

    public TaggedPayload(int tagNo, byte[] contents)
    {
        this.tag = NumberWrapper.zvd(tagNo);
        this.contents = DefaultProvider.nzj(contents);
    }
}
