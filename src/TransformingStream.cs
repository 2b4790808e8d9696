internal sealed partial class TransformingStream : System.IO.Stream
{
    /// <summary>
    /// Combined with each byte's absolute stream position by Transform. The same byte value can
    /// therefore come out differently at different offsets.
    /// </summary>
    private readonly int _key;
    
    private System.IO.Stream _baseStream;
    
    public TransformingStream(System.IO.Stream baseStream, int key)
    {
        // The base stream is not checked for null; every member later uses it directly.
        this.SetBaseStream(baseStream);
        this._key = key;
    }
    
    public override bool CanRead {
        get {
            return this.GetBaseStream().CanRead;
        }
    }
    
    public override bool CanSeek {
        get {
            return this.GetBaseStream().CanSeek;
        }
    }
    
    public override bool CanWrite {
        get {
            return this.GetBaseStream().CanWrite;
        }
    }
    
    /// <summary>
    /// Flush, Length, Seek and SetLength pass straight through with no transform, so a Seek changes
    /// the positions the next Read or Write uses.
    /// </summary>
    public override void Flush()
    {
        this.GetBaseStream().Flush();
    }
    
    public override long Length {
        get {
            return this.GetBaseStream().Length;
        }
    }
    
    public override long Position {
        get {
            return this.GetBaseStream().Position;
        }
        set {
            this.GetBaseStream().Position = value;
        }
    }
    
    public override void Write(byte[] buffer, int offset, int count)
    {
        // Transforms a copy, so the caller's buffer is left unchanged.
        byte[] data = new byte[count];
        System.Buffer.BlockCopy(buffer, offset, data, 0, count);
        // Position is read before writing because each byte's transform uses its own offset. For
        // example, writing 3 bytes at position 10 uses positions 10, 11 and 12. Reading Position
        // requires a base stream that supports it.
        long position = this.Position;
        for (int i = 0; i < count; i++) {
            data[i] = Transform(data[i], position + i);
        }
        
        this.GetBaseStream().Write(data, 0, count);
    }
    
    public override int Read(byte[] buffer, int offset, int count)
    {
        // Position is taken before the read, and only the bytes actually read are transformed. A
        // short read of 2 bytes out of 5 requested therefore fills just buffer[offset] and
        // buffer[offset + 1].
        long position = this.Position;
        byte[] data = new byte[count];
        int read = this.GetBaseStream().Read(data, 0, count);
        for (int i = 0; i < read; i++) {
            buffer[i + offset] = Transform(data[i], position + i);
        }
        
        // Returns the base stream's count, including 0 at end of stream.
        return read;
    }
    
    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        return this.GetBaseStream().Seek(offset, origin);
    }
    
    public override void SetLength(long value)
    {
        this.GetBaseStream().SetLength(value);
    }

    private System.IO.Stream GetBaseStream()
    {
        return this._baseStream;
    }

    private void SetBaseStream(System.IO.Stream baseStream)
    {
        this._baseStream = baseStream;
    }
}
