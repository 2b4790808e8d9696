internal class RunnerContext
{
}
