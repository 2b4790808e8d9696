internal abstract class gsu
{
}
