/// <summary>
/// Creates count TableBuilders up front from one shared config, and a count of zero gives an empty
/// pool.
/// </summary>
internal sealed class WorkerPool {
    private readonly TableBuilder[] builders;
    internal WorkerPool(Config config, int count) {
        builders = new TableBuilder[count];
        for (int i = 0; i < count; i++) {
            builders[i] = new TableBuilder(config);
        }
    }
}
