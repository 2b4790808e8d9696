using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

/// <summary>
/// Receives log records as datagrams on a Unix domain socket and forwards them to the logger.
/// </summary>
sealed class UnixSocketListener
{
    private readonly CancellationTokenSource cancellation;
    public readonly string SocketPath;
    private readonly ILogger logger;
    /// <summary>
    /// The unix socket used to receive logs.
    /// </summary>
    private Socket socket;

    public UnixSocketListener(string socketPath, ILogger logger)
    {
        this.cancellation = new CancellationTokenSource();
        this.SocketPath = socketPath;
        this.logger = logger;
    }

    public async Task ReceiveLoop()
    {
        // Only one loop may own the socket, so calling this while a socket is bound throws.
        if (socket != null)
        {
            throw new Exception();
        }
        // One level byte plus up to 2048 bytes of message text.
        var buffer = new byte[2049];
        // Receive packets until cancelled
        while (!cancellation.IsCancellationRequested)
        {
            try
            {
                if (socket == null)
                {
                    // Check if the socket file exists and delete it if needed
                    if (File.Exists(SocketPath))
                    {
                        // A stale socket file left at this path would make Bind fail with
                        // address-in-use.
                        File.Delete(SocketPath);
                    }
                    var endPoint = new UnixDomainSocketEndPoint(SocketPath);
                    socket = new Socket(AddressFamily.Unix, SocketType.Dgram,
                    // we use datagrams so that we receive an empty datagram when the client closes the connection.
                                ProtocolType.IP);
                    socket.Bind(endPoint);
                }
                int received = await socket.ReceiveAsync(buffer, cancellation.Token).ConfigureAwait(false);
                // A datagram of 0 or 1 bytes carries no message text and is skipped.
                if (received > 1)
                {
                    // Byte 0 is cast directly to LogLevel, and the remaining bytes are decoded as
                    // ASCII.
                    LogLevel level = (LogLevel)buffer[0];
                    string message = Encoding.ASCII.GetString(buffer, 1, received - 1);
                    logger?.Log(level, message);
                }
            }
            catch (SocketException socketError)
            {
                // The socket is dropped and rebuilt on the next pass. The 1 s delay keeps a
                // persistent error from spinning the loop.
                socket?.Dispose();
                socket = null;
                string reason = socketError.InnerException != null ? socketError.InnerException.Message : socketError.Message;
                logger?.LogError(TextTables.wfg(985888237) + reason);
                // Cancellation during this delay throws out of the catch block and ends
                // ReceiveLoop.
                await Task.Delay(1000, cancellation.Token).ConfigureAwait(false);
            }
            catch (Exception error)
            {
                // Other errors are logged, including a cancelled receive; once cancellation is
                // set, the while condition then ends the loop.
                logger?.LogError(error, TextTables.wfg(1661755612));
            }
        }
    }
}
