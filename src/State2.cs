internal class State2
{
}
