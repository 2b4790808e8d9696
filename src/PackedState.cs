internal partial struct PackedState
{
	/// <summary>
	/// Offset 0, size 4 and enabled, set by the static constructor before first use.
	/// </summary>
	public static readonly PackedState Default;

	private int offset;

	private int size;

	private bool enabled;

	/// <summary>
	/// Copies size and flag but takes the new offset: Default with 8 gives offset 8, size 4,
	/// enabled.
	/// </summary>
	internal PackedState(PackedState other, int offset)
	{
		SetOffset(offset);
		SetSize(other.GetSize());
		SetEnabled(other.IsEnabled());
	}

	static PackedState()
	{
		PackedState state = default(PackedState);
		state.SetOffset(0);
		state.SetSize(4);
		state.SetEnabled(true);
		Default = state;
	}

	private void SetOffset(int offset)
	{
		this.offset = offset;
	}

	private void SetSize(int size)
	{
		this.size = size;
	}

	private void SetEnabled(bool enabled)
	{
		this.enabled = enabled;
	}

	internal int GetSize()
	{
		return size;
	}

	internal bool IsEnabled()
	{
		return enabled;
	}
}
