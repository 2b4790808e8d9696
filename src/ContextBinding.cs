using System;

internal sealed class ContextBinding : AdapterBase
{
    private readonly ExpressionSource expressions;

    private readonly LabelBase labels;

    /// <summary>
    /// 初始化 <see cref="ContextBinding"/> 结构的实例.
    /// </summary>
    /// <param name="source"> 表达式来源. </param>
    /// <param name="labelSource"> 标签. </param>
    /// <exception cref="ArgumentNullException"> 如果参数不允许为空时触发. </exception>
    public ContextBinding(ExpressionSource source, LabelBase labelSource)
    {
        // Both arguments are checked before any field is assigned, so a failing call leaves
        // nothing half set.
        ExpressionSource expressionSource = source ?? throw new ArgumentNullException(StringTable.Decode(2071146047));
        LabelBase label = labelSource ?? throw new ArgumentNullException(StringTable.Decode(2071146026));
        expressions = expressionSource;
        labels = label;
    }
}
