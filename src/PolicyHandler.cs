using System;
internal sealed class PolicyHandler : AdapterBase
{
    private readonly HandlerKind kind;

    private readonly HandlerValue value;

    private readonly ChangeTracker tracker;

    private readonly BaseWrapper2 entries;

    /// <summary>
    /// 初始化 <see cref="PolicyHandler" /> 结构的实例.
    /// </summary>
    /// <param name="handlerKind"> 类型. </param>
    /// <param name="handlerValue"> 值. </param>
    /// <param name="changeTracker"> 变更跟踪. </param>
    /// <param name="items"> 条目列表. </param>
    /// <exception cref="ArgumentNullException">
    /// Value cannot be null.
    /// </exception>
    public PolicyHandler(HandlerKind handlerKind, HandlerValue handlerValue, ChangeTracker changeTracker, HandlerEntry[] items)
    {
        // Kind and value must not be null; the tracker may be null.
        HandlerKind kindValue = handlerKind ?? throw new ArgumentNullException(StringTable.Decode(2071173469));
        HandlerValue valueData = handlerValue ?? throw new ArgumentNullException(StringTable.Decode(2071173448));
        kind = kindValue;
        value = valueData;
        tracker = changeTracker;
        // The entries array is passed on as adapters without a null check.
        AdapterBase[] adapters = items;
        // The entries are wrapped in a resolver instead of being stored as an array.
        entries = FilterResolver.FromArray(adapters);
    }
}
