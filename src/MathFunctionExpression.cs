/*
 * Expression node that applies a one-argument math function to its operand. The function is chosen
 * once from the name by Parser2.ParseFunction at construction and applied on each read of Value.
 */
using System;
using Microsoft.Extensions.Logging;

internal sealed class MathFunctionExpression : Measurement {
    private readonly string name;
    private readonly Sign function;
    private readonly ExpressionNode operand;
    public MathFunctionExpression(string name, ExpressionNode operand) {
        this.name = name;
        function = Parser2.ParseFunction(name);
        this.operand = operand;
    }
    public override double Value {
        get {
            // The operand is evaluated again on every read. Inputs outside a function's domain
            // follow System.Math: Sqrt(-1) and Asin(2) give NaN, and Log(0) gives negative
            // infinity.
            switch (function) {
            case Sign.Negate:
                return -operand.Value;
            case Sign.Plus:
                return operand.Value;
            case Sign.Abs:
                return System.Math.Abs(operand.Value);
            case Sign.Sqrt:
                return System.Math.Sqrt(operand.Value);
            case Sign.Round:
                // Math.Round rounds midpoints to even by default, so 2.5 gives 2 and 3.5 gives 4.
                return System.Math.Round(operand.Value);
            case Sign.Ceiling:
                return System.Math.Ceiling(operand.Value);
            case Sign.Floor:
                return System.Math.Floor(operand.Value);
            case Sign.Log:
                return System.Math.Log(operand.Value);
            case Sign.Log10:
                return System.Math.Log10(operand.Value);
            case Sign.Sin:
                return System.Math.Sin(operand.Value);
            case Sign.Cos:
                return System.Math.Cos(operand.Value);
            case Sign.Tan:
                return System.Math.Tan(operand.Value);
            case Sign.Asin:
                return System.Math.Asin(operand.Value);
            case Sign.Acos:
                return System.Math.Acos(operand.Value);
            case Sign.Atan:
                return System.Math.Atan(operand.Value);
            default:
                // A Sign value with no case fails here, on read rather than at construction, with
                // the name appended to the message.
                throw new System.Exception(TextTables.Get(640250604) + name);
            }
        }
    }
}
