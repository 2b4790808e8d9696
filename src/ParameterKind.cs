/// <summary>
/// How a setup-wizard algorithm uses its parameter: not at all, as input, as output, or both.
/// </summary>
public enum ParameterKind
{
    None,
    Input,
    Output,
    InputOutput
}
