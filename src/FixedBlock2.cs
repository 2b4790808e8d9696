internal sealed partial class FixedBlock2
{
    /// <summary>
    /// Always 32 bytes; every constructor works within this fixed size.
    /// </summary>
    private readonly byte[] data = new byte[32];

    internal FixedBlock2()
    {
    }

    internal FixedBlock2(uint value)
    {
        this.kqc(value);
    }

    internal FixedBlock2(FixedBlock2 source)
    {
        System.Array.Copy(source.data, 0, this.data, 0, 32);
    }

    /// <summary>
    /// Only the first 16 bytes come from source before kqc applies the value. The rest start as
    /// zero.
    /// </summary>
    internal FixedBlock2(FixedBlock2 source, uint value)
    {
        System.Array.Copy(source.data, 0, this.data, 0, 16);
        this.kqc(value);
    }
}
