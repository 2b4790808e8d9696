internal abstract class Handle
{
}
