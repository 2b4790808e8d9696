internal class hgo
{
}
