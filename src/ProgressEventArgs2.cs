using System;

public sealed partial class ProgressEventArgs2 : EventArgs
{
	private double progress;
	private string message;

	public ProgressEventArgs2(
		double       progress,
		string       message)
	{
		SetProgress(progress);

		// Message is not checked, so null is stored as given.
		Message   = message;
	}

	public string Message
	{
		get
		{
			ProgressEventArgs2 self = this;

			return self.message;
		}

		set
		{
			message = value;
		}
	}

	private void SetProgress(double value)
	{
		progress = value;
	}

	/// <summary>
	/// The progress in percent of the operation's maximum; NaN when the operation has no maximum.
	/// </summary>
	public double GetProgressValue()
	{
		return progress;
	}

	public double GetPercent()
	{
		return progress;
	}

	public double ayvh()
	{
		return progress;
	}
}
