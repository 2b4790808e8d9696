internal class CipherAlgorithmKind
{
}
