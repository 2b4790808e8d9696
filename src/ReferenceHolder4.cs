/// <summary>
/// Adapter wrapping one BaseWrapper2; its private constructor limits creation to code in this
/// class.
/// </summary>
internal sealed class ReferenceHolder4 : AdapterBase {
    private readonly BaseWrapper2 wrapper;
    private ReferenceHolder4(BaseWrapper2 wrapper) {
        this.wrapper = wrapper;
    }
}
