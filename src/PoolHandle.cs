internal class PoolHandle
{
}
