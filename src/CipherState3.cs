using System;
using System.IO;

internal sealed partial class CipherState3
{
	private readonly byte[] _primary;
	private readonly byte[] _secondary;
	internal readonly CipherSchedule Params;
	internal readonly CipherContext Context;
	internal readonly byte[] Output;

	internal CipherState3(CipherSchedule schedule, byte[] primary, byte[] secondary)
	{
		_primary = primary;
		_secondary = secondary;
		Params = schedule;
		Context = new CipherContext(schedule);
		FixedBlock2 block = new FixedBlock2();
		// The block holds rounds minus one, then a 64-bit zero, before it is handed to Process.
		block.Append((uint)(schedule.rounds - 1));
		block.Append(0ul);
		byte[] output = null;
		// With no primary key there is no Output, and Output stays null.
		if (primary != null)
		{
			output = new byte[schedule.keyLength];
			Process(primary, 0u, schedule.stepCount, secondary, block, output, 0);
		}
		Output = output;
	}
}
