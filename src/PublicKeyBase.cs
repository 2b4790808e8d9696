internal abstract class PublicKeyBase
{
}
