internal class PolicySource
{
}
