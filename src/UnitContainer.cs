/// <summary>
/// One named parameter value of a setup-wizard algorithm (<see cref="AlgorithmDescriptor.ParameterData"/>).
/// </summary>
public sealed class UnitContainer
{
}
