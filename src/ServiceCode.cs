/// <summary>
/// The service a block is encoded for (IBlockEncoder.Encode).
/// </summary>
internal enum ServiceCode : byte
{
}
