/// <summary>
/// Disposing calls Reset on the wrapped cipher engine and releases nothing else.
/// </summary>
internal sealed class DisposableWrapper : DisposableBase {
    private readonly ICipherEngine2 engine;
    public DisposableWrapper(ICipherEngine2 engine) {
        this.engine = engine;
    }
    public override void Dispose() {
        engine.Reset();
    }
}
