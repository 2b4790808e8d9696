internal interface IDigestEngine
{
}
