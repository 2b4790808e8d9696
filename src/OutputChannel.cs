using System;

/// <summary>
/// An address of the web API that a client sends its requests to.
/// </summary>
internal sealed class OutputChannel
{
    public Uri Address;
}
