internal interface IDigest
{
}
