internal class ProcessorState
{
}
