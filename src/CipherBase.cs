internal abstract class CipherBase
{
}
