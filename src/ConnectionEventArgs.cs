using System;

public sealed partial class ConnectionEventArgs : System.EventArgs {
    private CommandCode command;
    private ResultCode result;
    /// <summary>
    /// Carries the result and command of a connection operation.
    /// </summary>
    internal ConnectionEventArgs(ResultCode first, CommandCode second) {
        this.Assign(first);
        this.Assign(second);
    }
}
