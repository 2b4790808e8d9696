internal abstract class CryptoErrorBase
{
}
