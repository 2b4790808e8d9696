/// <summary>
/// The new() constraint lets this base create T instances itself; T must derive from
/// UnlockResponse.
/// </summary>
internal abstract class ApiClientBase<T> : ProgressLoggerBase where T : UnlockResponse, new() {

    public readonly ParsedId ReadOptions;

    public readonly ParsedId WriteOptions;

    public hg RequestFilter;

    public hg ResponseFilter;

    public hg ErrorFilter;
}
