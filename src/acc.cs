/// <summary>
/// Base of the field elements of prime-field curves.
/// </summary>
internal abstract class acc : LiftedFieldElement
{
    protected bool IsEqualTo(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }

    protected bool __n9f069672d8bb29b2c069b544(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }

    protected bool __na2802d25f83b5fad57bb1635(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }

    protected bool __nf8747cafc1f80ed5d6f15fb7(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }

    protected bool __n92016c340497730f0752fae0(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }
}
