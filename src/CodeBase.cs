internal class CodeBase
{
}
