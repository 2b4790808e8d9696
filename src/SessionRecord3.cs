using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal sealed record SessionRecord3
{
    private readonly System.Guid id;

    private readonly System.Guid ownerId;

    private readonly System.Nullable<System.Guid> parentId;

    private readonly string name;

    private readonly System.Nullable<System.Guid> linkedId;

    private readonly System.DateTimeOffset startedAt;

    private readonly System.Nullable<System.DateTimeOffset> endedAt;

    private readonly System.Nullable<long> size;

    private readonly string status;

    private readonly string note;
}
