internal interface IStreamTransform
{
}
