/*
 * A job that holds an optional id, kind and time range.
 */
using System;

internal sealed class OptionalFields : JobBase<ItemList2<TrackedRecord>>
{
    private Guid? _id;
    private byte? _kind;
    private DateTimeOffset? _from;
    private DateTimeOffset? _to;
}
