/// <summary>
/// A handler slot of the dispatch table: runs one virtualized method over its boxed arguments.
/// </summary>
internal delegate void DispatchHandler(object[] arguments);
