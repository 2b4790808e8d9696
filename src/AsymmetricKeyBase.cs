internal abstract class AsymmetricKeyBase
{
}
