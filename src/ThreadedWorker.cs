using System.Globalization;

/// <summary>
/// Time formatting for the nodes that give a time as a count of time-base units.
/// </summary>
internal static class ThreadedWorker
{
	/// <summary>
	/// The time of count units of timeBase seconds each, in seconds.
	/// </summary>
	internal static string FormatTime(double timeBase, double count)
	{
		return (timeBase * count).ToString("0.######", CultureInfo.InvariantCulture) + " s";
	}
}
