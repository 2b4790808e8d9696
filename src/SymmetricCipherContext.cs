using System;
using System.Security.Cryptography;

internal sealed partial class SymmetricCipherContext : IDisposable
{
	private CipherAlgorithmKind algorithm;

	private CipherSettings settings;

	private byte[] key;

	private byte[] iv;

	private static volatile Type providerType;

	private bool keySet;

	private bool ivSet;

	private SymmetricAlgorithm cipher;

	public SymmetricCipherContext()
	{
		// AES is selected by default.
		SetAlgorithm(CipherAlgorithmKind.Aes);
	}

	public void Dispose()
	{
		// Does nothing if no cipher was created.
		IDisposable disposable = cipher;
		if (disposable != null)
		{
			disposable.Dispose();
		}
	}

	/// <summary>
	/// Selects the algorithm; a cipher built for the previous one is dropped along with its key
	/// and IV.
	/// </summary>
	public void SetAlgorithm(CipherAlgorithmKind kind)
	{
		algorithm = kind;
		cipher?.Dispose();
		cipher = null;
		keySet = false;
		ivSet = false;
	}
}
