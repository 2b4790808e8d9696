/// <summary>
/// A layout parameter carrying a label, a numeric minimum and maximum, and a WPF brush.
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

	public double MinValue { get; set; }

	public double MaxValue { get; set; }

	public System.Windows.Media.Brush Color { get; set; }
}
