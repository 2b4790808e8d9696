/*
 * Carries the settings for one chart series: calibration list, signal metadata, start and end
 * time, channel count and sample rate.
 */
using System.Collections.Generic;

public sealed class ChartSeriesOptions
{
	public List<CalibrationData> Calibrations;
	public SignalData Metadata;
	public double StartTime;
	public double EndTime;
	public int ChannelCount;
	public int SampleRate;
	/// <summary>
	/// Gives an empty calibration list and a fresh SignalData, so neither reference starts out
	/// null.
	/// </summary>
	public ChartSeriesOptions()
	{
		Calibrations = new List<CalibrationData>();
		Metadata = new SignalData();
	}

	/// <summary>
	/// Stores every argument exactly as passed, including null lists or metadata.
	/// </summary>
	public ChartSeriesOptions(List<CalibrationData> calibrations, SignalData metadata, double startTime, double endTime, int channelCount, int sampleRate)
	{
		Calibrations = calibrations;
		Metadata = metadata;
		StartTime = startTime;
		EndTime = endTime;
		ChannelCount = channelCount;
		SampleRate = sampleRate;
	}
}
