internal class StateData
{
}
