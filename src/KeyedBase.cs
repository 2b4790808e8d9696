internal interface KeyedBase<T>
{
}
