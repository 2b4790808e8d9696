internal class HeaderInfo : AdapterBase
{
}
