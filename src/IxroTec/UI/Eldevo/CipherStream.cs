/*
 * Wraps an inner stream and keeps an output checksum together with its computed size. The
 * constructor precomputes initialValue as the digest of padding with checksumInProgress; when
 * padding is null, it is the digest of empty input.
 */
namespace IxroTec.UI.Eldevo;

internal sealed partial class CipherStream : BlockCipherTransform
{
	private readonly BlockCipherTransform innerStream;

	private readonly IByteStream checksum;

	private readonly int checksumSize;

	private readonly byte[] initialValue;

	private KeyBuffer keyBuffer;

	private bool finished;

	public CipherStream(BlockCipherTransform stream, IByteStream checksumInProgress, IByteStream checksumOutProgress, byte[] padding)
    {
        innerStream = stream;
        checksum = checksumOutProgress;
        checksumSize = ComputeSize(checksumOutProgress);
        initialValue = new byte[checksumInProgress.GetSize()];
        // Resetting first keeps any earlier input given to checksumInProgress out of initialValue.
        checksumInProgress.Reset();
        if (padding != null)
        {
            checksumInProgress.BlockUpdate(padding, 0, padding.Length);
        }
        checksumInProgress.Read(initialValue, 0);
    }
}
