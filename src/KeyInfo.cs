internal abstract class KeyInfo
{
}
