internal class FingerprintSource
{
}
