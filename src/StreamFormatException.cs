/// <summary>
/// An armoured stream that breaks the armour format.
/// </summary>
internal class StreamFormatException : System.IO.IOException
{
    internal StreamFormatException(string message)
        : base(message)
    {
    }
}
