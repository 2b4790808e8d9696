public sealed partial class EcuResult
{
    private EcuErrors.EcuError error;
    private string message;

    /// <summary>
    /// The error is stored first and then the message, both through Set overloads.
    /// </summary>
    public EcuResult(EcuErrors.EcuError error, string message)
    {
        Set(error);
        Set(message);
    }

    public EcuErrors.EcuError GetError()
    {
        return error;
    }

    public string GetMessage()
    {
        return message;
    }

    /// <summary>
    /// The file a file operation worked on, which it reports as its message.
    /// </summary>
    public string GetPath()
    {
        return message;
    }

    private void Set(EcuErrors.EcuError error)
    {
        this.error = error;
    }

    private void Set(string message)
    {
        this.message = message;
    }
}
