/// <summary>
/// Holds a per-instance stack of ExpressionNode values and one static name table. The table uses
/// ordinal comparison, and its single entry has the value of Math.PI.
/// </summary>
internal sealed class ConstantTable2
{
    private readonly System.Collections.Generic.Stack<ExpressionNode> stack = new System.Collections.Generic.Stack<ExpressionNode>();

    public ConstantTable2()
    {
    }

    private static readonly System.Collections.Generic.Dictionary<string, double> constants =
        new System.Collections.Generic.Dictionary<string, double>(System.StringComparer.Ordinal)
        {
            { TextTables.wfg(2026643920), 3.141592653589793 },
        };
}
