/// <summary>
/// The owner that a connection reports to. The connections only keep it.
/// </summary>
public class ConnectionHost
{
}
