internal abstract class ValueObjectBase
{
}
