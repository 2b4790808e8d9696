using System.Threading.Tasks;

/// <summary>
/// Holds what a task-based parallel run uses: the caller's TaskFactory, work items pairing a runner
/// with a low, high and step range, and block buffers. Each block buffer is 128 64-bit words (1024
/// bytes), grouped four per worker. Only the factory is set at construction.
/// </summary>
internal sealed class ThreadPoolRunner
{
	private sealed class WorkerBuffers
	{
		private readonly BlockBuffer primary = new BlockBuffer();
		private readonly BlockBuffer secondary = new BlockBuffer();
		internal readonly BlockBuffer tertiary = new BlockBuffer();
		internal readonly BlockBuffer quaternary = new BlockBuffer();
	}

	private sealed class BlockBuffer
	{
		internal readonly ulong[] words;

		internal BlockBuffer()
		{
			words = new ulong[128];
		}
	}

	private sealed class Range
	{
		internal readonly int lowBound;
		internal readonly int highBound;
		internal readonly int step;

		internal Range(int lowBound, int highBound, int step)
		{
			this.lowBound = lowBound;
			this.highBound = highBound;
			this.step = step;
		}
	}

	private sealed class WorkItem
	{
		public Range range;

		public ThreadPoolRunner owner;
	}

	private readonly TaskFactory Factory;

	private readonly byte[] scratch = new byte[4];

	private RunnerContext context;

	private BlockBuffer[] buffers;

	private int min;

	private int count;

	public ThreadPoolRunner(TaskFactory Factory)
	{
		this.Factory = Factory;
	}
}
