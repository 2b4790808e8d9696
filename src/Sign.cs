/// <summary>
/// The operators and functions of virtual-measurement expressions.
/// </summary>
internal enum Sign
{
    None,
    Plus,
    Minus,
    Negate,
    Add,
    Subtract,
    Multiply,
    Divide,
    Power,
    And,
    Or,
    Greater,
    Less,
    Equal,
    Abs,
    Sqrt,
    Round,
    Ceiling,
    Floor,
    Log,
    Log10,
    Sin,
    Cos,
    Tan,
    Asin,
    Acos,
    Atan
}
