internal abstract class Fragment
{
}
