internal interface IHandlerSink
{
}
