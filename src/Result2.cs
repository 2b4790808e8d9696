/// <summary>
/// A web-API answer that carries one value of type T.
/// </summary>
internal class Result2<T> : UnlockResponse
{
}
