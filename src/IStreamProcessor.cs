internal interface IStreamProcessor
{
}
