internal class CipherSettings
{
}
