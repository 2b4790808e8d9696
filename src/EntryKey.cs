/// <summary>
/// Key compared by kind, variable-shift flag and shift bytes, with a hash that mixes the same three
/// parts.
/// </summary>
internal class EntryKey
{
	private readonly KeyKind kind;

	private readonly bool isVariableShift;

	private readonly bool isFixedShift;

	private readonly byte[] shiftAmount;

	protected internal EntryKey(KeyKind primitiveType, bool isVariableShift, bool isFixedShift, byte[] shiftAmount)
	{
		kind = primitiveType;
		this.isVariableShift = isVariableShift;
		this.isFixedShift = isFixedShift;
		this.shiftAmount = shiftAmount;
	}

	public override int GetHashCode()
	{
		// Kind 2 with the variable-shift flag set and an array hash h gives 1 + 14 + 49h.
		return (isVariableShift ? 1 : 0) + 7 * (int)kind + 49 * ArrayHelper.ubt(shiftAmount);
	}

	public override bool Equals(object obj)
	{
		EntryKey other = obj as EntryKey;
		if (other == null)
		{
			return false;
		}
		// Array contents are compared only once kind and flag agree.
		if (kind == other.kind && isVariableShift == other.isVariableShift)
		{
			return ArrayHelper.ubt(shiftAmount, other.shiftAmount);
		}
		return false;
	}
}
