/// <summary>
/// A stream gave more data than its declared length allows.
/// </summary>
internal class bfj : System.IO.IOException
{
    public bfj(string message) : base(message)
    {
    }
}
