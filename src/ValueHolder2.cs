/// <summary>
/// Key material that keeps the parameters it was built from.
/// </summary>
internal abstract class ValueHolder2 : KeyMaterial
{
	private readonly Params source;

	internal ValueHolder2(bool isPrivate, Params source)
		: base(isPrivate)
	{
		this.source = source;
	}
}
