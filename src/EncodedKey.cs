/// <summary>
/// Stores the key after passing it through ArrayHelper.bkyb and hands the channel to the base
/// class.
/// </summary>
internal sealed class EncodedKey : KeyedDecoderBase
{
	private readonly byte[] _key;

	public EncodedKey(Channel2 channel, byte[] key) : base(true, channel)
	{
		_key = ArrayHelper.bkyb(key);
	}
}
