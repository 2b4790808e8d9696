/// <summary>
/// Names the sub-classifier (signature) byte of a <see cref="StatusCode2"/>.
/// </summary>
internal static class SubClassFormatter
{
    private static readonly string[] Names =
    {
        "anonymous", "rsa", "dsa", "ecdsa", "rsa_pss_rsae_sha256", "rsa_pss_rsae_sha384", "rsa_pss_rsae_sha512",
        "ed25519", "ed448", "rsa_pss_pss_sha256", "rsa_pss_pss_sha384", "rsa_pss_pss_sha512",
    };

    internal static string Format(short subClassifier)
    {
        string name = subClassifier >= 0 && subClassifier < Names.Length ? Names[subClassifier] : "";
        return name.Length > 0 ? name + "(" + subClassifier + ")" : "UNKNOWN(" + subClassifier + ")";
    }
}
