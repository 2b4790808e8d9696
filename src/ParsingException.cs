/// <summary>
/// A structure could not be read or converted; the message tells what failed.
/// </summary>
internal class ParsingException : System.Exception
{
    public ParsingException(string message)
        : base(message)
    {
    }
}
