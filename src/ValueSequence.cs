/// <summary>
/// Holds one BaseWrapper2: given directly, resolved from one item, or a FilterResolver built over
/// several items.
/// </summary>
internal sealed class ValueSequence : AdapterBase
{
	private readonly BaseWrapper2 content;

	private ValueSequence(BaseWrapper2 content)
	{
		this.content = content;
	}

	public ValueSequence(ContentInfoHolder item)
	{
		content = FilterResolver.Resolve(item);
	}

	public ValueSequence(params ContentInfoHolder[] items)
	{
		content = new FilterResolver(items);
	}
}
