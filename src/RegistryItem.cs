using System;
using System.Collections.Generic;

/// <summary>
/// The handlers of one kind of event in the <see cref="EventRegistry"/>.
/// </summary>
public sealed class RegistryItem
{
    public readonly List<Action<object>> Handlers = new List<Action<object>>();
}
