/// <summary>
/// Picks a private buffer size once, at type initialization: 4096 when
/// InvariantStringOrder.IsEnabled() is true, else 1024.
/// </summary>
internal static class BufferDefaults
{
    private static readonly int bufferSize = InvariantStringOrder.IsEnabled() ? 4096 : 1024;
}
