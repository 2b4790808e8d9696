using System;

namespace App.Charting
{
	/// <summary>
	/// One received CAN frame: its raw ID, payload and arrival time.
	/// </summary>
	internal sealed class NamedRecord
	{
		public uint ID { get; set; }

		public byte[] Data { get; set; }

		public DateTime Timestamp { get; set; }
	}
}
