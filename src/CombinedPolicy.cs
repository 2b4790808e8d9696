internal class CombinedPolicy
{
}
