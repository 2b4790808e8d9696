/// <summary>
/// Handler that forwards to a HandlerTarget and records whether it owns that target.
/// </summary>
internal sealed class ForwardingHandler : HandlerBase, IForwardingTarget, ICloseable, IHandlerSink {
    private readonly HandlerTarget target;
    private readonly bool ownsTarget;
    internal ForwardingHandler(HandlerTarget target, bool ownsTarget) {
        this.target = target;
        this.ownsTarget = ownsTarget;
    }
}
