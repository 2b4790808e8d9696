/// <summary>
/// Base of ValidatedDecoratorBase.
/// </summary>
internal abstract class fkm
{
}
