using System;

/// <summary>
/// Event data of the ASAP2 reader and writer.
/// </summary>
public sealed class RangeEventArgs : EventArgs
{
}
