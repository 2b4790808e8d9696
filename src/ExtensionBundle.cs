/*
 * Builds a set of key-derivation options into a tagged sequence. It also keeps each flag so that
 * ToString can print the options that are set. At most one of calcVectorLength, hostPublicKey and
 * useEccCofactorMultiplier may be enabled. The constructor checks this before storing anything.
 */
using System;
using System.Text;

internal sealed partial class ExtensionBundle
    : AdapterBase
{
    private readonly SymbolEntry mac;
    private readonly FlagState calcVectorLength;
    private readonly FlagState hostPublicKey;
    private readonly ValueNode cofactorMultiplier;
    private readonly FlagState nonEccCofactorMultiplier;
    private readonly FlagState useEccCofactorMultiplier;
    private readonly BaseWrapper2 sequence;

    public ExtensionBundle(
        SymbolEntry mac,
        bool calcVectorLength,
        bool hostPublicKey,
        ValueNode cofactorMultiplier,
        bool nonEccCofactorMultiplier,
        bool useEccCofactorMultiplier)
    {
        // Each bool converts to 0 or 1, so the sum counts how many of the three are set. For
        // example, calcVectorLength and hostPublicKey both true give 2, which throws.
        // nonEccCofactorMultiplier is outside the count and may be combined with any of them.
        if (System.Convert.ToInt32(calcVectorLength) + System.Convert.ToInt32(hostPublicKey) + System.Convert.ToInt32(useEccCofactorMultiplier) > 1)
            throw new ArgumentException("Only one of calcVectorlenth, hostPublicKey and useEccCofactorMultiplier can be enabled.");
        this.mac = mac;
        this.calcVectorLength = FlagState.FromBoolean(calcVectorLength);
        this.hostPublicKey = FlagState.FromBoolean(hostPublicKey);
        this.cofactorMultiplier = cofactorMultiplier;
        this.nonEccCofactorMultiplier = FlagState.FromBoolean(nonEccCofactorMultiplier);
        this.useEccCofactorMultiplier = FlagState.FromBoolean(useEccCofactorMultiplier);
        // Entries are tagged 0 to 5 in a fixed order. Only the MAC entry is built with true as its
        // first argument. An option that is absent (null or false) adds no entry.
        NameCollection v = new NameCollection(6);
        if (mac != null) v.Add(new CertificateKeyValue(true, 0, mac));
        if (calcVectorLength) v.Add(new CertificateKeyValue(false, 1, FlagState.True));
        if (hostPublicKey) v.Add(new CertificateKeyValue(false, 2, FlagState.True));
        if (cofactorMultiplier != null) v.Add(new CertificateKeyValue(false, 3, cofactorMultiplier));
        if (nonEccCofactorMultiplier) v.Add(new CertificateKeyValue(false, 4, FlagState.True));
        if (useEccCofactorMultiplier) v.Add(new CertificateKeyValue(false, 5, FlagState.True));

        // The sequence holds only the present options. For example, a mac and a cofactorMultiplier
        // alone give entries tagged 0 and 3.
        sequence = new FilterResolver(v);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("KDF Info: ");
        sb.AppendLine();
        if (mac != null) this.AppendField(sb, "MAC: ", mac.ToString());
        // Each line appears only when its option is set. The ECC cofactor line prints before the
        // non-ECC one, which is the reverse of their tag order.
        if (calcVectorLength.IsTrue()) this.AppendField(sb, "Calc Vector: ", calcVectorLength.ToString());
        if (hostPublicKey.IsTrue()) this.AppendField(sb, "Use Host Public in Encrypt: ", hostPublicKey.ToString());
        if (cofactorMultiplier != null) this.AppendField(sb, "Cofactor multiplier: ", cofactorMultiplier.ToString());
        if (useEccCofactorMultiplier.IsTrue()) this.AppendField(sb, "Use ECC Cofactor multiplier: ", useEccCofactorMultiplier.ToString());
        if (nonEccCofactorMultiplier.IsTrue()) this.AppendField(sb, "Cofactor multiplier only KDF: ", nonEccCofactorMultiplier.ToString());

        sb.AppendLine("******** KDP End ********");
        return sb.ToString();
    }
}
