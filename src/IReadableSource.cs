internal interface IReadableSource
{
}
