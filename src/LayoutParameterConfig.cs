/// <summary>
/// The Label setter only stores the value and raises no change notification.
/// </summary>
public sealed class LayoutParameterConfig : LayoutParameter
{
	private string label;
	public string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
		}
	}
}
