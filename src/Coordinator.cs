/// <summary>
/// Holds the configuration store and logger given to its constructor, both fixed for its lifetime.
/// </summary>
internal sealed class Coordinator
{
    private readonly ConfigStore config;
    private readonly Logger logger;

    public Coordinator(ConfigStore config, Logger logger)
    {
        this.config = config;
        this.logger = logger;
    }
}
