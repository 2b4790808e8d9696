using Org.BouncyCastle.Pqc.Crypto.Picnic;

/// <summary>
/// The Picnic parameter sets, in the order of their object identifiers (the package's
/// PicnicParameters: L1, L3 and L5 with Fiat-Shamir and Unruh transforms, Picnic3, then the full
/// variants).
/// </summary>
internal sealed class ResourceKind : KeyInfo
{
    public static readonly ResourceKind First = new ResourceKind(PicnicParameters.picnicl1fs);

    public static readonly ResourceKind Second = new ResourceKind(PicnicParameters.picnicl1ur);

    public static readonly ResourceKind Third = new ResourceKind(PicnicParameters.picnicl3fs);

    public static readonly ResourceKind Fourth = new ResourceKind(PicnicParameters.picnicl3ur);

    public static readonly ResourceKind Fifth = new ResourceKind(PicnicParameters.picnicl5fs);

    public static readonly ResourceKind Sixth = new ResourceKind(PicnicParameters.picnicl5ur);

    public static readonly ResourceKind Seventh = new ResourceKind(PicnicParameters.picnic3l1);

    public static readonly ResourceKind Eighth = new ResourceKind(PicnicParameters.picnic3l3);

    public static readonly ResourceKind Ninth = new ResourceKind(PicnicParameters.picnic3l5);

    public static readonly ResourceKind Tenth = new ResourceKind(PicnicParameters.picnicl1full);

    public static readonly ResourceKind Eleventh = new ResourceKind(PicnicParameters.picnicl3full);

    public static readonly ResourceKind Twelfth = new ResourceKind(PicnicParameters.picnicl5full);

    private readonly PicnicParameters parameters;

    private ResourceKind(PicnicParameters parameters)
    {
        this.parameters = parameters;
    }
}
