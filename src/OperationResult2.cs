using System;

public sealed class OperationResult2 : EventArgs
{
    private readonly int priority;
    /// <summary>
    /// handled starts false, and priority is fixed at construction.
    /// </summary>
    private bool handled;

    public OperationResult2(int priority)
    {
        this.priority = priority;
    }
}
