internal abstract class ZeroizableBase
{
}
