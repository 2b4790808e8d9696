/*
 * Awaits a task and discards any exception it ends with, including cancellation.
 */
using System.Threading.Tasks;

internal static class AsyncHelpers
{
    internal static async Task IgnoreErrorsAsync(Task task)
    {
        try
        {
            await task.ConfigureAwait(false);
        }
        catch
        {
        }
    }
}
