using System.Collections.Generic;

internal sealed class SharedCounter : Measurement
{
    private readonly string name;
    public SharedCounter(string name)
    {
        this.name = name;
        // Names are shared across instances. The first instance for a name creates its slot at 0,
        // and later instances reuse it. A null name makes the dictionary throw.
        if (!ExpressionParser.Variables.ContainsKey(name))
        {
            ExpressionParser.Variables.Add(name, 0);
        }
    }
    public override double Value
    {
        get
        {
            // Reads the live shared value on every access, so changes made elsewhere under this
            // name show up here.
            return ExpressionParser.Variables[name];
        }
    }
}
