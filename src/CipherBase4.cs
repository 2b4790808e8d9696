internal abstract class CipherBase4
{
}
