internal class StateBuffers2
{
}
