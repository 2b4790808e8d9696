internal abstract class CounterStreamBase
{
}
