/*
 * Event data holding a result code and a command code. The constructor stores each once through an
 * Assign overload chosen by argument type, and both are then exposed read-only.
 */
using System;

public sealed partial class ConnectionEventArgs : System.EventArgs {
    private CommandCode command;
    private ResultCode result;
    internal ConnectionEventArgs(ResultCode first, CommandCode second) {
        this.Assign(first);
        this.Assign(second);
    }

    public CommandCode Command
    {
        get
        {
            return command;
        }
    }

    public ResultCode Result
    {
        get
        {
            return result;
        }
    }

    private void Assign(ResultCode result)
    {
        this.result = result;
    }

    private void Assign(CommandCode command)
    {
        this.command = command;
    }
}
