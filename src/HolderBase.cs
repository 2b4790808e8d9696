internal abstract class HolderBase
{
}
