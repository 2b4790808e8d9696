internal class HeaderInfo
{
}
