using System;

internal sealed partial class ResultEventArgs : EventArgs
{
	private XcpErrorCode _result;

	/// <summary>
	/// The result is stored through soh, not by assigning _result here.
	/// </summary>
	internal ResultEventArgs(XcpErrorCode result)
	{
		soh(result);
	}
}
