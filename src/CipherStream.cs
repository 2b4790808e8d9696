internal class CipherStream
{
}
