/// <summary>
/// Stand-in for the USB-CAN adapter link (an FTDI adapter whose bootloader a watcher thread
/// waits for). No adapter is attached here, so no watcher runs and stopping it returns at once.
/// </summary>
public sealed class RobustCanCommunication
{
    private System.Threading.Thread watcherThread;

    /// <summary>
    /// Stops the bootloader watcher thread and waits for it to end.
    /// </summary>
    public void StopFTDIBootloaderWatcherThread()
    {
        System.Threading.Thread thread = System.Threading.Interlocked.Exchange(ref watcherThread, null);
        thread?.Join();
    }
}
