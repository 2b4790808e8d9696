internal class Grammar
{
}
