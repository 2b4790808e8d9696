using System;

/// <summary>
/// Tells that the CCP master has received data.
/// </summary>
internal sealed class bun : EventArgs
{
}
