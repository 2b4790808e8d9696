internal abstract class BlockCipherTransform
{
}
