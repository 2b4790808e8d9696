/// <summary>
/// Holds a logger and a vg service passed in at construction.
/// </summary>
internal sealed class ServicePair2
{
	private readonly Logger logger;

	private readonly vg service;

	public ServicePair2(Logger logger, vg service)
	{
		this.logger = logger;
		this.service = service;
	}
}
