using System.IO;

internal partial class Bzip2InputStream
{
    /// <summary>
    /// The decoder of the compressed blocks: SharpZipLib's bzip2 stream, over the header this
    /// stream has already checked followed by the rest of the input.
    /// </summary>
    private ICSharpCode.SharpZipLib.BZip2.BZip2InputStream decoder;

    private static int[][] CreateMatrix(int rows, int columns)
    {
        int[][] matrix = new int[rows][];
        for (int i = 0; i < rows; i++)
        {
            matrix[i] = new int[columns];
        }
        return matrix;
    }

    /// <summary>
    /// Starts decoding and prepares the first byte; an empty stream ends at once.
    /// </summary>
    private void InitializeBlock()
    {
        MemoryStream data = new MemoryStream();
        data.Write(new byte[] { 66, 90, 104, (byte)(48 + blockSize) }, 0, 4);
        input.CopyTo(data);
        data.Position = 0;
        decoder = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(data);
        state = 1;
        NextByte();
    }

    private void NextByte()
    {
        currentByte = decoder.ReadByte();
        if (currentByte < 0)
        {
            endReached = true;
        }
    }

    private void HandleState1()
    {
        NextByte();
    }

    private void HandleState2()
    {
        NextByte();
    }

    private void HandleState3()
    {
        NextByte();
    }

    private void HandleState4()
    {
        NextByte();
    }

    private void Release(bool disposing)
    {
        decoder?.Dispose();
        decoder = null;
        input?.Dispose();
    }
}
