public sealed partial class LabeledValue2
{
	private string label;

	private object value;

	private double[][] points;

	public object Value
	{
		get
		{
			LabeledValue2 item = this;
			return item.value;
		}
		set
		{
			this.value = value;
		}
	}

	/// <summary>
	/// Sets the label and points through the private Assign overloads and the value through its
	/// property; none of the three is checked for null.
	/// </summary>
	public LabeledValue2(string label, object value, double[][] points)
	{
		Assign(label);
		Value = value;
		Assign(points);
	}

	public string GetLabel()
	{
		return label;
	}

	/// <summary>
	/// Returns the stored jagged array itself, so a caller who edits it changes this object's
	/// points.
	/// </summary>
	public double[][] GetPoints()
	{
		return points;
	}

	private void Assign(string label)
	{
		this.label = label;
	}

	private void Assign(double[][] points)
	{
		this.points = points;
	}
}
