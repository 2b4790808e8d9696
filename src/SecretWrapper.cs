/*
 * Keeps a key buffer obtained from RandomFactory.sql; the nested type owns two byte arrays that
 * are handed to ArrayHelper.bkyc on disposal.
 */
#nullable enable
using System;

internal sealed class SecretWrapper : HolderBase
{
	public SecretWrapper(KeyBuffer keyBuffer)
	{
		key = RandomFactory.sql(keyBuffer);
	}

	private readonly KeyBuffer key;

	private sealed class SecretBuffers : ZeroizableBase, IDisposable
	{
		internal SecretBuffers(byte[] array, byte[] array2)
		{
			firstBuffer = array;
			secondBuffer = array2;
		}

		public void Dispose()
		{
			// The flag makes later Dispose calls skip bkyc, so each buffer is passed to it only
			// once.
			if (!disposed)
			{
				ArrayHelper.bkyc(firstBuffer);
				ArrayHelper.bkyc(secondBuffer);
				disposed = true;
			}
			GC.SuppressFinalize(this);
		}

		private volatile bool disposed;

		private readonly byte[] firstBuffer;

		private readonly byte[] secondBuffer;
	}
}
