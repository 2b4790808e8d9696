/// <summary>
/// A key loader around a session source; the constructor does not set the writer and reader fields.
/// </summary>
internal sealed class SessionHandler : IKeyLoader {
    protected readonly SessionSource source;
    protected RecordWriter Writer;
    protected RecordReader reader;
    public SessionHandler(SessionSource source) {
        this.source = source;
    }
}
