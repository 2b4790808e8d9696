internal class Endpoint
{
}
