using System;

internal class ActionHolder : SizedContainer
{
    [Serializable]
    private sealed class SpanActionHolder
    {
        /// <summary>
        /// Static span action assigned on first use and then reused.
        /// </summary>
        public static System.Buffers.SpanAction<byte, KeyBuffer> Action;
        public static readonly ActionHolder.SpanActionHolder Instance = new ActionHolder.SpanActionHolder();
    }
}
