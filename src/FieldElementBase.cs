/// <summary>
/// Base of the field elements of binary (characteristic two) curves.
/// </summary>
internal abstract class FieldElementBase : LiftedFieldElement
{
    protected bool EqualsElement(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }

    protected bool IsEqualTo(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }
}
