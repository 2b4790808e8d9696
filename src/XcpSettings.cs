/// <summary>
/// How the XCP master waits for the control unit: the answer timeout and the number of tries.
/// </summary>
public sealed class XcpSettings
{
    /// <summary>
    /// Milliseconds to wait for the answer to a command (T1).
    /// </summary>
    public int Timeout = 1000;

    /// <summary>
    /// Connect attempts of ConnectWithRetries.
    /// </summary>
    public int Retries = 3;
}
