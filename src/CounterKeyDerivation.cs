internal class CounterKeyDerivation
{
}
