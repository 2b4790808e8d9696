internal class HashHelper
{
}
