/// <summary>
/// Keeps a ParameterSet3 and a ContextHolder5 that the constructor builds from that same parameter
/// set.
/// </summary>
internal sealed class ContextBinder
{
    private readonly ParameterSet3 parameters;
    private readonly ContextHolder5 holder;

    internal ContextBinder(ParameterSet3 parameters)
    {
        this.parameters = parameters;
        holder = new ContextHolder5(parameters);
    }
}
