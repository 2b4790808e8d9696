/// <summary>
/// A binary operation inside an <see cref="ExpressionNode"/>; its result is that of the
/// <see cref="BinaryExpression"/> over the same operator and operands.
/// </summary>
internal sealed class BinaryOperation : Expression2
{
    private readonly BinaryExpression expression;
    private readonly ExpressionNode left;
    private readonly ExpressionNode right;

    public BinaryOperation(string op, ExpressionNode left, ExpressionNode right)
    {
        expression = new BinaryExpression(op, left, right);
        this.left = left;
        this.right = right;
    }

    public override double Value => expression.Value;

    public override double Evaluate(string name, double value)
    {
        ExpressionParser.Variables[name] = value;
        return Value;
    }

    public override bool IsDefined(string name) => left.IsDefined(name) || right.IsDefined(name);
}
