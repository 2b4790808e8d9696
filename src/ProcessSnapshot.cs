using System;
using System.Collections.Generic;

internal readonly struct ProcessSnapshot
{
	private readonly System.DateTime timestamp;

	private readonly System.TimeSpan processorTime;

	private readonly long privateMemory;

	private readonly long workingSet;

	private readonly int threadCount;

	public ProcessSnapshot(System.Diagnostics.Process process)
	{
		// The time is taken in UTC before the process counters are read. Comparing two snapshots
		// gives elapsed time and CPU time over roughly the same interval.
		timestamp = System.DateTime.UtcNow;
		processorTime = process.TotalProcessorTime;
		privateMemory = process.PrivateMemorySize64;
		workingSet = process.WorkingSet64;
		// Reading Threads enumerates the process's threads at this moment, so the count can change
		// right after it is taken.
		threadCount = process.Threads.Count;
	}
}
