using System;

/// <summary>
/// Tells that the status of the CCP master changed.
/// </summary>
internal sealed class es : EventArgs
{
}
