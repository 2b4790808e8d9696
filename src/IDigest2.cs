internal interface IDigest2
{
}
