internal interface IDigest3
{
}
