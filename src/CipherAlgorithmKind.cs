/// <summary>
/// Symmetric algorithm a <see cref="SymmetricCipherContext"/> works with.
/// </summary>
internal enum CipherAlgorithmKind
{
    Aes,
}
