/// <summary>
/// Base of SizeConstants.
/// </summary>
internal abstract class ConstantsBase
{
}
