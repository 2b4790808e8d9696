/// <summary>
/// An error in a key ring or key operation.
/// </summary>
internal class IndexException : System.Exception
{
    internal IndexException(string message)
        : base(message)
    {
    }

    internal IndexException(string message, System.Exception innerException)
        : base(message, innerException)
    {
    }
}
