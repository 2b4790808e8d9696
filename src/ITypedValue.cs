internal interface ITypedValue
{
}
