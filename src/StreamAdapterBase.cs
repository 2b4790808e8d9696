internal abstract class StreamAdapterBase<T>
{
}
