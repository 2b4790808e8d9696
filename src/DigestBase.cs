internal abstract class DigestBase
{
}
