internal abstract class Handler
{
}
