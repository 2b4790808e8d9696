/// <summary>
/// Produces pseudorandom bytes by feeding a state buffer, a seed buffer and little-endian counters
/// through one engine, then reading the engine's output back into those buffers. Seeding mixes new
/// material and the old seed, and reads the result back as the new seed. NextBytes fills its output
/// from successive states. Every public method that touches the buffers locks on the instance, so
/// seeding and output on one object never interleave.
/// </summary>
internal sealed class CounterModeCipher : CounterStreamBase
{
    private long firstCounter;
    private long secondCounter;
    private IByteStream engine;
    private byte[] firstBuffer;
    private byte[] secondBuffer;

    public CounterModeCipher(IByteStream engine)
    {
        this.engine = engine;
        // Both buffers are sized to the engine's output, so each Read overwrites one of them
        // exactly.
        secondBuffer = new byte[engine.GetSize()];
        secondCounter = 1L;
        firstBuffer = new byte[engine.GetSize()];
        firstCounter = 1L;
    }

    // Digest-based generator: secondBuffer is the seed and firstBuffer the state, each with its
    // own counter. The seed is re-hashed every tenth state.
    private const long CycleCount = 10;

    public void AddSeedMaterial(byte[] seed)
    {
        lock (this)
        {
            // A null or empty seed skips this update, but the old seed is still fed back in and
            // replaced.
            if (seed != null && seed.Length > 0)
                engine.BlockUpdate(seed, 0, seed.Length);
            engine.BlockUpdate(secondBuffer, 0, secondBuffer.Length);
            engine.Read(secondBuffer, 0);
        }
    }

    public void AddSeedMaterial(System.ReadOnlySpan<byte> seed) => AddSeedMaterial(seed.ToArray());

    public void AddSeedMaterial(long seed)
    {
        lock (this)
        {
            // The number enters as 8 little-endian bytes, followed by the old seed.
            AddCounter(seed);
            engine.BlockUpdate(secondBuffer, 0, secondBuffer.Length);
            engine.Read(secondBuffer, 0);
        }
    }

    public void NextBytes(byte[] bytes) => NextBytes(bytes, 0, bytes.Length);

    public void NextBytes(byte[] bytes, int start, int len) => NextBytes(new System.Span<byte>(bytes, start, len));

    public void NextBytes(System.Span<byte> bytes)
    {
        lock (this)
        {
            // A state is generated before the loop, so every call consumes at least one state,
            // even for an empty span.
            int stateOffset = 0;
            GenerateState();
            for (int i = 0; i < bytes.Length; i++)
            {
                // For example, with a 32-byte state, a 70-byte request uses three states: bytes
                // 0–31, 32–63 and 64–69. Bytes left over from the last state are discarded.
                if (stateOffset == firstBuffer.Length)
                {
                    GenerateState();
                    stateOffset = 0;
                }
                bytes[i] = firstBuffer[stateOffset++];
            }
        }
    }

    private void CycleSeed()
    {
        engine.BlockUpdate(secondBuffer, 0, secondBuffer.Length);
        // The seed counter advances only here, independently of the state counter.
        AddCounter(secondCounter++);
        engine.Read(secondBuffer, 0);
    }

    private void GenerateState()
    {
        // The counter bytes enter before the two buffers, and firstCounter is already incremented
        // when the cycle check below runs.
        AddCounter(firstCounter++);
        engine.BlockUpdate(firstBuffer, 0, firstBuffer.Length);
        engine.BlockUpdate(secondBuffer, 0, secondBuffer.Length);
        engine.Read(firstBuffer, 0);
        // firstCounter starts at 1 and is tested after it is incremented. The seed is therefore
        // refreshed after the 9th, 19th, 29th and later states.
        if (firstCounter % CycleCount == 0)
            CycleSeed();
    }

    private void AddCounter(long value)
    {
        byte[] bytes = new byte[8];
        System.Buffers.Binary.BinaryPrimitives.WriteInt64LittleEndian(bytes, value);
        engine.BlockUpdate(bytes, 0, bytes.Length);
    }
}
