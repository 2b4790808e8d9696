using System;

/// <summary>
/// Raised with the command code whose answer the master has just taken.
/// </summary>
public sealed class ContextEventArgs : EventArgs
{
    public CommandCode Command;

    internal ContextEventArgs(CommandCode command)
    {
        Command = command;
    }
}
