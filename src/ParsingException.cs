internal class ParsingException
{
}
