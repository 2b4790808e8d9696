using System.Collections.Generic;

/// <summary>
/// The open XCP connections, registered when they are set up and dropped when they are disposed.
/// </summary>
internal static class CodeTable2
{
    private static readonly List<DeviceConnection> connections = new List<DeviceConnection>();

    public static void Register(DeviceConnection connection)
    {
        lock (connections)
        {
            connections.Add(connection);
        }
    }

    public static void Register(DeviceConnection connection, TargetAddress2 target, ParameterSnapshot snapshot)
    {
        Register(connection);
    }

    public static void Unregister(DeviceConnection connection)
    {
        lock (connections)
        {
            connections.Remove(connection);
        }
    }
}
