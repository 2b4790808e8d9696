/// <summary>
/// Non-flagged reading holder keeping ArrayHelper.bkyb's result for the given data as payload.
/// </summary>
internal sealed class EncodedBlob : ReadingHolder
{
	internal readonly byte[] Payload;

	public EncodedBlob(CipherParams parameters, byte[] data)
		: base(false, parameters)
	{
		Payload = ArrayHelper.bkyb(data);
	}
}
