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

	/// <summary>
	/// The progress in percent of the operation's whole work.
	/// </summary>
	public double GetProgressValue()
	{
		return progress;
	}

	private void SetProgress(double value)
	{
		progress = value;
	}
}
