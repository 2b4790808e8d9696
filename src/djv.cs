internal class djv
{
}
