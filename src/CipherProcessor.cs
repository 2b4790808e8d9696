internal class CipherProcessor
{
}
