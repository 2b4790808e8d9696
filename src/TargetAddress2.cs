/// <summary>
/// The CAN channel that a CAN connection talks through; its text names the connection.
/// </summary>
public sealed class TargetAddress2
{
    public string Channel;

    public override string ToString()
    {
        return Channel ?? string.Empty;
    }
}
