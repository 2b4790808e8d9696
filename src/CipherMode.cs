internal class CipherMode
{
}
