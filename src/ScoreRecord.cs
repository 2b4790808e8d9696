/// <summary>
/// Abstract record of a name, two bounds and a current value, with cachedScore starting at NaN
/// rather than 0.
/// </summary>
public abstract class ScoreRecord : ScoreBase
{
	private string name;

	private double lowerValue;

	private double upperValue;

	private double currentValue;

	private double cachedScore = double.NaN;

	protected ScoreRecord()
	{
	}

	protected ScoreRecord(int dimensionCount)
		: base(dimensionCount)
	{
	}
}
