/// <summary>
/// Immutable struct wrapping a single int Code set at construction.
/// </summary>
internal readonly struct ValueHolder5
{
    public readonly int Code;

    public ValueHolder5(int code)
    {
        Code = code;
    }
}
