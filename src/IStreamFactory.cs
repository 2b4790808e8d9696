internal interface IStreamFactory
{
}
