/// <summary>
/// Unary sign node that parses its symbol once, then yields the operand's value negated for minus
/// or unchanged for plus.
/// </summary>
internal sealed class SignedValueNode : Expression2 {
    private readonly string symbol;
    private readonly Sign sign;
    private readonly ExpressionNode operand;
    public SignedValueNode(string symbol, ExpressionNode operand) {
        this.symbol = symbol;
        sign = Parser2.ParseSign(symbol);
        this.operand = operand;
    }
    public override double Value {
        get {
            switch (sign) {
            case Sign.Minus:
                return -operand.Value;
            case Sign.Plus:
                return operand.Value;
            default:
                // An unrecognized symbol throws only when Value is read, not at construction.
                throw new System.Exception(TextTables.Get(603433379) + symbol);
            }
        }
    }

    public override double Evaluate(string name, double value)
    {
        // Binds name in the static ExpressionParser.Variables before evaluating, and the binding
        // stays in place after the method returns.
        ExpressionParser.Variables[name] = value;
        return Value;
    }

    public override bool IsDefined(string name) => operand.IsDefined(name);
}
