using System;

/// <summary>
/// Facts about OpenPGP AEAD algorithms.
/// </summary>
internal static class CipherInfo
{
	/// <summary>
	/// The nonce length of an AEAD algorithm: EAX 16, OCB 15, GCM 12 bytes.
	/// </summary>
	public static int GetIvLength(CipherParameters2 algorithm)
	{
		switch (algorithm)
		{
			case CipherParameters2.Eax:
				return 16;
			case CipherParameters2.Ocb:
				return 15;
			case CipherParameters2.Gcm:
				return 12;
			default:
				throw new ArgumentException(algorithm.ToString());
		}
	}
}
