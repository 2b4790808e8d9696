/// <summary>
/// Key material whose values come from a source; the private flag is handed to the base class.
/// </summary>
internal abstract class ValueHolder2 : KeyMaterial
{
	private readonly ValueSource source;

	internal ValueHolder2(bool isPrivate, ValueSource source)
		: base(isPrivate)
	{
		this.source = source;
	}
}
