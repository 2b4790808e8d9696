/// <summary>
/// Expression variable whose value lives in the shared ExpressionParser.Variables table under its
/// name. The name is registered at 0 when the first counter for it is created.
/// </summary>
internal sealed class NamedCounter : Expression2
{
    private readonly string name;

    public NamedCounter(string name)
    {
        this.name = name;
        // An existing entry keeps its value, so counters with the same name share one value.
        if (!ExpressionParser.Variables.ContainsKey(name))
            ExpressionParser.Variables.Add(name, 0d);
    }

    public override double Value
    {
        get { return ExpressionParser.Variables[name]; }
    }

    public override double Evaluate(string name, double value)
    {
        // Writes under the argument name, which may differ from this counter's name, and then
        // returns this counter's value.
        ExpressionParser.Variables[name] = value;
        return Value;
    }

    public override bool IsDefined(string name) => this.name == name;
}
