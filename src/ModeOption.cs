using Org.BouncyCastle.Pqc.Crypto.Ntru;

/// <summary>
/// The NTRU parameter sets (the package's NtruParameters): the four HPS sets, then the two HRSS
/// sets.
/// </summary>
internal sealed class ModeOption : KeyInfo
{
    public static readonly ModeOption Primary = new ModeOption(NtruParameters.NtruHps2048509);

    public static readonly ModeOption Secondary = new ModeOption(NtruParameters.NtruHps2048677);

    public static readonly ModeOption Tertiary = new ModeOption(NtruParameters.NtruHps4096821);

    public static readonly ModeOption Quaternary = new ModeOption(NtruParameters.NtruHps40961229);

    public static readonly ModeOption Quinary = new ModeOption(NtruParameters.NtruHrss701);

    public static readonly ModeOption Senary = new ModeOption(NtruParameters.NtruHrss1373);

    private readonly NtruParameters parameters;

    private ModeOption(NtruParameters parameters)
    {
        this.parameters = parameters;
    }
}
