/// <summary>
/// A web-API answer that carries named values.
/// </summary>
internal class KeyValueBag<TKey, TValue> : UnlockResponse
{
}
