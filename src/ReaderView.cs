/// <summary>
/// Chunk source keeping a policy and an engine created from the policy's suite.
/// </summary>
internal sealed class ReaderView : ChunkSourceBase {
    private readonly PolicyBase policy;
    private readonly CipherEngine2 engine;
    public ReaderView(PolicyBase policy) {
        this.policy = policy;
        engine = policy.GetSuite().CreateEngine();
    }
}
