/*
 * Builds x worker pools from the config, each constructed with the same config and the per-pool
 * value y.
 */
#nullable enable

internal sealed class ItemPool2
{
	public ItemPool2(Config config)
	{
		int x = config.ahnn();
		int y = config.ahno();
		pools = new WorkerPool[x];
		for (int i = 0; i < x; i++)
		{
			pools[i] = new WorkerPool(config, y);
		}
	}

	private readonly WorkerPool[] pools;
}
