/// <summary>
/// A point on an elliptic curve: its encoding, its normalized (affine) form and its curve.
/// </summary>
internal abstract class FingerprintSource
{
    internal abstract byte[] Encode(bool compressed);

    internal abstract FingerprintSource Normalize();

    internal abstract IFieldFactory GetFactory();
}
