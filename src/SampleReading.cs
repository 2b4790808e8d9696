/// <summary>
/// Describes one sampled parameter by id, measurement, address, length and width, with status fixed
/// at 255. Value reads under a lock and returns NaN while series is null. Otherwise it returns the
/// Y of the series point found for the current clock seconds scaled by 1e7, which is 100-nanosecond
/// units.
/// </summary>
public sealed class SampleReading
{
	private SampleSeries series;

	private readonly ushort parameterId;

	private readonly MeasurementInfo measurement;

	private readonly uint address;

	private readonly uint length;

	private readonly byte width;

	private readonly byte status;

	private readonly object syncRoot = new object();

	public SampleReading(ushort parameterId, MeasurementInfo measurement, uint address, uint length, byte width)
	{
		this.parameterId = parameterId;
		this.measurement = measurement;
		this.address = address;
		this.length = length;
		this.width = width;
		status = 255;
	}

	public double Value
	{
		get
		{
			lock (syncRoot)
			{
				if (series == null)
				{
					return double.NaN;
				}
				DoublePair point = default(DoublePair);
				int index = series.FindIndex((long)(ClockTimer.GetSeconds() * 1e+07));
				series.ReadPoint(index, ref point);
				return point.Y;
			}
		}
	}

	internal byte Width
	{
		get { return width; }
	}
}
