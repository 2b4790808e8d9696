/// <summary>
/// Pairs two required fingerprint keys and accepts them only when their parameters are equal by
/// Equals. A mismatch throws ArgumentException, so every instance holds keys with matching
/// parameters.
/// </summary>
internal sealed class TypePairChecker : KeyInfo {
    private readonly FingerprintKey first;
    private readonly FingerprintKey second;
    public TypePairChecker(FingerprintKey first, FingerprintKey second) {
        this.first = first ?? throw new System.ArgumentNullException(StringTable.Get(2071041992));
        this.second = second ?? throw new System.ArgumentNullException(StringTable.Get(2071041991));
        if (!first.GetParameters().Equals(second.GetParameters())) {
            throw new System.ArgumentException(StringTable.Get(2071042034));
        }
    }
}
