/// <summary>
/// Base of the ASAP2 nodes that describe an axis or a scaled value range.
/// </summary>
public abstract class AxisInfo : DescribedBase
{
	protected AxisInfo()
	{
	}

	protected AxisInfo(int position)
		: base(position)
	{
	}
}
