/*
 * Builds a keyed cipher from two key-and-nonce pairs, which are either passed in ready-made,
 * passed as four separate arrays, or cut from one key-material array split into four equal parts.
 */
using System;

internal sealed class CipherCore : KeyedCipherBase
{
	internal readonly KeyNoncePair FirstKeyPair;
	internal readonly efq SecondKeyPair;

	public CipherCore(ej parameters, byte[] keyMaterial) : base(true, parameters)
	{
		// Each part is ivk() bytes long. With 16, the material must be exactly 64 bytes: first key
		// 0–16, first nonce 16–32, second key 32–48, second nonce 48–64.
		int partLength = parameters.ivk();
		if (keyMaterial.Length != 4 * partLength)
			throw new ArgumentException(StringTable.vqk(2071031128));

		FirstKeyPair = new KeyNoncePair(ArrayHelper.bkxs(keyMaterial, 0, partLength), ArrayHelper.bkxs(keyMaterial, partLength, 2 * partLength));
		SecondKeyPair = new efq(ArrayHelper.bkxs(keyMaterial, 2 * partLength, 3 * partLength), ArrayHelper.bkxs(keyMaterial, 3 * partLength, 4 * partLength));
	}

	public CipherCore(ej parameters, byte[] firstKey, byte[] firstNonce, byte[] secondKey, byte[] secondNonce) : base(true, parameters)
	{
		FirstKeyPair = new KeyNoncePair(firstKey, firstNonce);
		SecondKeyPair = new efq(secondKey, secondNonce);
	}

	internal CipherCore(ej parameters, KeyNoncePair firstKeyPair, efq secondKeyPair) : base(true, parameters)
	{
		FirstKeyPair = firstKeyPair;
		SecondKeyPair = secondKeyPair;
	}
}
