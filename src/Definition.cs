internal abstract class Definition
{
}
