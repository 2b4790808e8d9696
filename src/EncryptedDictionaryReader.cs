/*
 * Decrypts an AES stream whose first 16 bytes are the IV, buffers all of the plaintext in memory
 * and parses it into a dictionary; the Try variant returns null on any failure.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

internal static partial class EncryptedDictionaryReader
{
	public static async Task<Dictionary<ConfigKey, object>> DecryptDictionaryAsync(byte[] key, Stream source, CancellationToken cancellation = default(CancellationToken))
	{
		using (Aes aes = Aes.Create())
		{
			// The key must be 16, 24 or 32 bytes, or this setter throws.
			aes.Key = key;
			byte[] iv = new byte[16];
			await source.ReadExactlyAsync(iv, 0, 16, cancellation).ConfigureAwait(continueOnCapturedContext: false);
			aes.IV = iv;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				// leaveOpen leaves disposing the caller's stream to the caller.
				using (CryptoStream cryptoStream = new CryptoStream(source, decryptor, CryptoStreamMode.Read, leaveOpen: true))
				{
					using (MemoryStream buffer = new MemoryStream())
					{
						await cryptoStream.CopyToAsync(buffer, cancellation).ConfigureAwait(continueOnCapturedContext: false);
						buffer.Position = 0L;
						return AsyncStreamHelper.ReadEntries(buffer);
					}
				}
			}
		}
	}

	public static async Task<Dictionary<ConfigKey, object>> TryLoadDictionaryAsync(Stream source, byte[] key, CancellationToken cancellation = default(CancellationToken))
	{
		try
		{
			return await DecryptDictionaryAsync(key, source, cancellation);
		}
		catch
		{
			return null;
		}
	}
}
