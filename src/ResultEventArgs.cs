/*
 * Event arguments carrying one boolean, which the constructor sets through amku and Result exposes
 * read-only.
 */
using System;

public sealed partial class ResultEventArgs : EventArgs
{
    public ResultEventArgs(bool result)
    {
        amku(result);
    }

    private bool outcome;

    public bool Result
    {
        get
        {
            return outcome;
        }
    }

    private void amku(bool result)
    {
        outcome = result;
    }
}
