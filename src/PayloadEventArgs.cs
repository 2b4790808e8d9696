using System;

/// <summary>
/// The arguments of a payload event.
/// </summary>
internal sealed class PayloadEventArgs : EventArgs
{
}
