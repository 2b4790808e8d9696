/// <summary>
/// Immutable holder that keeps the constructor's Id argument in the public Label field.
/// </summary>
internal sealed class LabelHolder
{
	public readonly string Label;

	public LabelHolder(string Id)
	{
		Label = Id;
	}
}
