using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;


#nullable disable

/// <summary>Async Queue that process item and invoke an action</summary>
/// <typeparam name="T0">Type of the item to process</typeparam>
/// <typeparam name="T1">Type that the item to process convert to. The converted value is parsed to the action.</typeparam>
public sealed class ChunkDecoder<T0, T1>
{
    /// <summary>
    /// Not readonly, because Stop swaps in a new queue to drop pending items.
    /// </summary>
    private ConcurrentQueue<T0> videoQueue;
    private readonly Func<T0, T1> process;
    private readonly Action<T1> changedEvent;
    private CancellationTokenSource cts = new CancellationTokenSource();

    /// <summary>Create <see cref="ChunkDecoder{T0, T1}" /> </summary>
    /// <param name="process">Process function. Note this should be an actual function and not something that requires further invoke later.</param>
    /// <param name="changedEvent">Invocation action.</param>
    public ChunkDecoder(Func<T0, T1> process, Action<T1> changedEvent)
    {
        videoQueue = new ConcurrentQueue<T0>();
        this.process = process != null ? process : throw new ArgumentNullException(nameof (process));
        this.changedEvent = changedEvent != null ? changedEvent : throw new ArgumentNullException(nameof (changedEvent));
    }

    /// <summary>Start processing the async queues.</summary>
    public void Start()
    {
        cts = new CancellationTokenSource();
        // The loop takes its token from cts when the task starts running, not when Start is
        // called.
        Task.Run(new Action(Play), cts.Token);
    }

    /// <summary>Stop the process. The queue is cleared as well. </summary>
    public void Stop()
    {
        // Items queued before Stop are discarded; the loop reads this field on each pass.
        videoQueue = new ConcurrentQueue<T0>();
        if (cts == null)
            return;
        try
        {
            // Cancel on an already disposed source throws, so the catch keeps a repeated Stop
            // silent.
            cts.Cancel();
            cts.Dispose();
        }
        catch
        {
        }
    }

    /// <summary>Add a new item to process</summary>
    /// <param name="item">Item to process</param>
    public void Enqueue(T0 item) => videoQueue.Enqueue(item);

    private async void Play(CancellationToken token)
    {
        try
        {
            while (!token.IsCancellationRequested)
            {
                if (videoQueue.TryDequeue(out T0 queue))
                {
                    try
                    {
                        T1 value = process(queue);
                        // Not awaited: the next item is processed while the UI thread runs this
                        // callback.
                        Application.Current.Dispatcher.InvokeAsync(() => changedEvent(value));
                    }
                    catch (Exception itemEx)
                    {
                        ErrorLog.ErrorLogger.Log(itemEx);
                    }
                }
                else
                {
                    // Polls every 10 ms while the queue is empty; cancellation ends the wait at
                    // once.
                    await Task.Delay(10, token);
                }
            }
        }
        catch (OperationCanceledException ex)
        {
        }
        catch (Exception ex)
        {
        }
    }

    private void Play() => this.Play(this.cts.Token);
}
