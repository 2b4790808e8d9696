internal abstract class EnumeratorBase2
{
}
