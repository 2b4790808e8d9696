internal class app
{
}
