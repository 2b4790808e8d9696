using System;
using System.Collections.Generic;

internal abstract class CipherKeyBank
{
	private readonly System.Security.Cryptography.SymmetricAlgorithm[] ciphers;

	public CipherKeyBank(byte[] password, byte[] salt)
	{
		// All five ciphers draw from a single deriver, so each gets a different key and IV in
		// turn. The order of the GetBytes calls decides which bytes go to which cipher, and
		// changing that order changes every key.
		FallbackDeriveBytes deriver = new FallbackDeriveBytes(password, salt, 1);
		System.Security.Cryptography.SymmetricAlgorithm[] array = new System.Security.Cryptography.SymmetricAlgorithm[5];
		for (int i = 0; i < 5; i++)
		{
			CascadeCipher cipher = new CascadeCipher(new System.Security.Cryptography.SymmetricAlgorithm[1] { new BlockCipherAlgorithm() });
			// The key is taken before the IV. Sizes are in bits on the cipher and divided by 8 to
			// get bytes, so for example a 256-bit key takes 32 bytes.
			cipher.Key = deriver.GetBytes(cipher.KeySize / 8);
			cipher.IV = deriver.GetBytes(cipher.GetIvBitLength() / 8);
			array[i] = cipher;
		}
		ciphers = array;
	}
}
