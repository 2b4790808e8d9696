/*
 * Keeps key bytes obtained through ArrayHelper.bkyb, with the cipher suite passed on to the base.
 */
#nullable enable

internal sealed class KeyContainer3 : PolicyBase
{
	public KeyContainer3(CipherSuite cipherSuite, byte[] array) : base(false, cipherSuite)
	{
		keyData = ArrayHelper.bkyb(array);
	}

	internal readonly byte[] keyData;
}
