using System;
using IxroTec.UI.Eldevo;

/// <summary>
/// Base of the CCP master: the CAN connection it talks over, the header of the image it works on,
/// its acquisition (DAQ) list table and the handlers it reports to.
/// </summary>
internal abstract class fiw : IDisposable
{
    private readonly efm connection;

    private readonly ImageHeader header;

    private HandlerTable lists;

    private EventHandler changed;

    private EventHandler<bun> received;

    private EventHandler<es> status;

    /// <summary>
    /// Set by <see cref="daf.yiv"/>.
    /// </summary>
    internal btb settings;

    protected fiw(efm connection, ImageHeader header)
    {
        this.connection = connection;
        this.header = header;
    }

    protected void ayht(HandlerTable table)
    {
        lists = table;
    }

    protected void ayht(EventHandler handler)
    {
        changed += handler;
    }

    protected void npo(EventHandler<bun> handler)
    {
        received += handler;
    }

    protected void npo(EventHandler<es> handler)
    {
        status += handler;
    }

    /// <summary>
    /// The acquisition list table.
    /// </summary>
    protected HandlerTable bnbt()
    {
        return lists;
    }

    /// <summary>
    /// Drops the handlers, so that no event reaches them after disposal. The connection belongs to
    /// whoever made it.
    /// </summary>
    public virtual void Dispose()
    {
        changed = null;
        received = null;
        status = null;
    }
}
