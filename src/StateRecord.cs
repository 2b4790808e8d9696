using System;

internal sealed class StateRecord : CodecBase
{
	private byte kind;

	private Frame current;

	private string name;

	private Frame previous;

	/// <summary>
	/// Inputs and outputs start empty, never null.
	/// </summary>
	private Frame[] inputs = Array.Empty<Frame>();

	private Frame[] outputs = Array.Empty<Frame>();

	public StateRecord()
	{
	}

	/// <summary>The kind code of this record in a Frame: its stored kind.</summary>
	public override byte ReadByte()
	{
		return kind;
	}
}
