/// <summary>
/// An event packet (EV) or service request (SERV) that the control unit sent on its own: its code
/// and the bytes that follow it.
/// </summary>
public sealed class NotificationSource
{
    public CommandCode2 Kind;
    public ServiceType Code;
    public byte[] Data;

    internal NotificationSource(CommandCode2 kind, ServiceType code, byte[] data)
    {
        Kind = kind;
        Code = code;
        Data = data;
    }
}
