/// <summary>
/// Wraps one expression object chosen by the constructor: a constant, a named value, a unary
/// operation on another node, or a binary operation between two nodes. Value and IsDefined forward
/// to the wrapped expression.
/// </summary>
internal sealed class ExpressionNode
{
	private readonly Expression2 expression;

	public double Value
	{
		get
		{
			return expression.Value;
		}
	}

	/// <summary>
	/// Whether the expression reads the named variable.
	/// </summary>
	public bool IsDefined(string name)
	{
		return expression.IsDefined(name);
	}

	public ExpressionNode(double value)
	{
		expression = new DoubleValue2(value);
	}

	public ExpressionNode(string name)
	{
		expression = new NamedCounter(name);
	}

	public ExpressionNode(string op, ExpressionNode operand)
	{
		expression = new SignedValueNode(op, operand);
	}

	public ExpressionNode(ExpressionNode left, string op, ExpressionNode right)
	{
		expression = new BinaryOperation(op, left, right);
	}
}
