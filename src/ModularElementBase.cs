/// <summary>
/// Base of the field elements of prime-field curves held in 32-bit words.
/// </summary>
internal abstract class ModularElementBase : LiftedFieldElement
{
    protected bool EqualsElement(CurvePoint other)
    {
        return __n6debc3679dc90c819962b145(other);
    }
}
