/*
 * Evaluates one binary operator over two child expression nodes, reading the children's values
 * again each time Value is read. Logical and comparison operators return 1 or 0, division by zero
 * returns 0 rather than infinity, and an operator the switch does not list also returns 0.
 */
using System;

internal sealed class BinaryExpression : Measurement
{
	private readonly Sign _operator;
	private readonly ExpressionNode _left;
	private readonly ExpressionNode _right;

	public BinaryExpression(string operatorText, ExpressionNode left, ExpressionNode right)
	{
		// The operator text becomes a Sign once, at construction, so each read of Value only
		// switches on the stored Sign.
		_operator = Parser2.abbu(operatorText);
		_left = left;
		_right = right;
	}

	public override double Value
	{
		get
		{
			switch (_operator)
			{
				case Sign.And:
					// Only exact zero counts as false, so 2 and 0.5 give 1, and 3 and 0 give 0;
					// NaN is not zero, so it counts as true.
					return _left.Value == 0d || _right.Value == 0d ? 0d : 1d;
				case Sign.Or:
					return _left.Value == 0d && _right.Value == 0d ? 0d : 1d;
				case Sign.Add:
					return _left.Value + _right.Value;
				case Sign.Subtract:
					return _left.Value - _right.Value;
				case Sign.Multiply:
					return _left.Value * _right.Value;
				case Sign.Divide:
				{
					double dividend = _left.Value;
					double divisor = _right.Value;
					return divisor != 0d ? dividend / divisor : 0d;
				}
				case Sign.Power:
					return Math.Pow(_left.Value, _right.Value);
				case Sign.Greater:
					return _left.Value > _right.Value ? 1d : 0d;
				case Sign.Less:
					return _left.Value < _right.Value ? 1d : 0d;
				case Sign.Equal:
					return _left.Value == _right.Value ? 1d : 0d;
				default:
					return 0d;
			}
		}
	}
}
