/// <summary>
/// A job whose result type is UnlockResponse; it adds no members of its own.
/// </summary>
internal sealed class ProxyInvoker : JobBase<UnlockResponse> {
}
