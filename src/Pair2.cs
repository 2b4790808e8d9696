/// <summary>
/// A web-API answer that carries a pair of values.
/// </summary>
internal class Pair2<TFirst, TSecond> : UnlockResponse
{
}
