/// <summary>
/// Holds seven private read-only values, set once by the constructor and stored without checks; the
/// class itself reads none of them.
/// </summary>
internal sealed class KeyDerivationParameters : ParameterSetBase
{
	private readonly bool flag;

	private readonly int count;

	private readonly uint firstValue;

	private readonly uint secondValue;

	private readonly int offset;

	private readonly int length;

	private readonly uint mask;

	public KeyDerivationParameters(bool flag, int count, uint firstValue, uint secondValue, int offset, int length, uint mask)
	{
		this.flag = flag;
		this.count = count;
		this.firstValue = firstValue;
		this.secondValue = secondValue;
		this.offset = offset;
		this.length = length;
		this.mask = mask;
	}
}
