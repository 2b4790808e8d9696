using System;

/// <summary>
/// The outcome of a command as the control unit's error code. Renamed from ResultEventArgs, whose
/// name the unrelated boolean outcome in ResultEventArgs.cs also carries.
/// </summary>
internal sealed partial class XcpResultEventArgs : EventArgs
{
	private XcpErrorCode _result;

	/// <summary>
	/// The result is stored through soh, not by assigning _result here.
	/// </summary>
	internal XcpResultEventArgs(XcpErrorCode result)
	{
		soh(result);
	}

	public XcpErrorCode Result
	{
		get
		{
			return _result;
		}
	}

	private void soh(XcpErrorCode result)
	{
		_result = result;
	}
}
