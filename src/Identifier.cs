using System;
using System.Collections.Generic;

/// <summary>
/// <see cref="ChainPosition"/> 枚举类型表示在链上的位置，但有时数据库保存的是一个数字，代表在链上的位置。该结构体用于同时存储两个枚举.
/// </summary>
internal partial struct Identifier : IEquatable<Identifier>, IEquatable<int>, IEquatable<ChainPosition>
{
    /// <summary>
    /// 键的累加值.
    /// </summary>
    private int id;

    /// <summary>
    /// 元素在链上的位置枚举.
    /// </summary>
    private ChainPosition position;

    /// <summary>
    /// 初始化 <see cref="Identifier"/> 结构的实例.
    /// </summary>
    /// <param name="value"> 键的累加值. </param>
    public Identifier(int value)
    {
        // The single-argument constructor keeps the enum's default position, so only the
        // accumulated value tells two such identifiers apart.
        ID = value;
        Position(default(ChainPosition));
    }

    /// <summary>
    /// 初始化 <see cref="Identifier"/> 结构的实例.
    /// </summary>
    /// <param name="target"> 目标类型. </param>
    public Identifier(ChainPosition target)
    {
        // With a position only, the value is zero, which makes == fall back to comparing
        // positions.
        ID = 0;
        Position(target);
    }

    /// <summary>
    /// 初始化 <see cref="Identifier"/> 结构的实例.
    /// </summary>
    /// <param name="value"> 键的累加值. </param>
    /// <param name="target"> 元素在链上的位置枚举. </param>
    public Identifier(int value, ChainPosition target)
    {
        ID = value;
        Position(target);
    }

    /// <summary>
    /// 类型键的容器.
    /// </summary>
    private static readonly List<(int, Identifier)> pairs = [];

    /// <summary>
    /// 类型键的容器.
    /// </summary>
    private static readonly Dictionary<int, Identifier> lookup = [];

    /// <summary>
    /// 获取键的累加值.
    /// </summary>
    public int ID { readonly get => id; private set => id = value; }

    /// <summary>
    /// 重写基类的GetHashCode()方法.
    /// 返回一个值, 这一具与此对象相关.
    /// </summary>
    /// <returns> 返回当前对象的哈希码. </returns>
    public override int GetHashCode()
    {
        // Both fields feed the hash, matching Equals(Identifier), which compares value and
        // position.
        int hash = (ID * 397) ^ Position().GetHashCode();
        return hash;
    }

    /// <summary>
    /// 重写基类的Equals()方法.
    ///  确定指定的对象是否等于当前对象.
    /// </summary>
    /// <param name="obj"> 与当前对象进行比较的对象. </param>
    /// <returns> 如果指定的对象等于当前对象，则为 true，否则为 false. </returns>
    public override bool Equals(object? obj)
    {
        if (obj is not Identifier)
        {
            return false;
        }

        // Only a boxed Identifier can match; a boxed int or ChainPosition returns false here even
        // though typed Equals overloads accept them.
        return ((Identifier)obj).Equals((Identifier)this);
    }

    /// <summary>
    /// 确定指定的对象是否等于当前对象.
    /// </summary>
    /// <param name="other"> 与当前对象进行比较的对象. </param>
    /// <returns> 如果指定的对象等于当前对象，则为 true，否则为 false. </returns>
    public bool Equals(Identifier other)
    {
        // The value is compared first, and the position is checked only when the values agree.
        if (ID != other.ID)
        {
            return false;
        }

        return Position().Equals(other.Position());
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果是相等，则为 true，否则为 false. </returns>
    public static bool operator ==(Identifier left, Identifier right)
    {
        // The == operator is looser than Equals: positions matter only when both values are zero.
        // For example, (5, A) == (5, B) is true while Equals returns false.
        if (left.ID == 0 && right.ID == 0)
        {
            return left.Position() == right.Position();
        }

        // With a nonzero value on either side, the position is ignored, so the operator and
        // GetHashCode can disagree.
        return left.ID == right.ID;
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否不相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果两边不相等，则为 true，否则为 false. </returns>
    public static bool operator !=(Identifier left, Identifier right)
    {
        return !(left == right);
    }

    /// <summary>
    /// 确定指定的对象是否等于当前对象.
    /// </summary>
    /// <param name="other"> 与当前对象进行比较的对象. </param>
    /// <returns> 如果指定的对象等于当前对象，则为 true，否则为 false. </returns>
    public bool Equals(int other)
    {
        // Comparison against a bare int looks only at the value and ignores position.
        int value = other;
        return value == ID;
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果相等，则为 true，否则为 false. </returns>
    public static bool operator ==(Identifier left, int right)
    {
        int value = right;
        return left.ID == value;
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果不相等，则为 true，否则为 false. </returns>
    public static bool operator !=(Identifier left, int right)
    {
        int value = right;
        return !(left == value);
    }

    /// <summary>
    /// 确定指定的对象是否等于当前对象.
    /// </summary>
    /// <param name="other"> 与当前对象进行比较的对象. </param>
    /// <returns> 如果指定的对象等于当前对象，则为 true，否则为 false. </returns>
    public bool Equals(ChainPosition other)
    {
        // Comparison against a bare position ignores the value entirely.
        ChainPosition value = other;
        return value == Position();
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果相等，则为 true，否则为 false. </returns>
    public static bool operator ==(Identifier left, ChainPosition right)
    {
        ChainPosition first = left.Position();
        ChainPosition second = right;
        return first == second;
    }

    /// <summary>
    /// 判断两个 <see cref="Identifier"/> 类型是否相等.
    /// </summary>
    /// <param name="left"> 左侧的变量. </param>
    /// <param name="right"> 右侧的变量. </param>
    /// <returns> 如果不相等，则为 true，否则为 false. </returns>
    public static bool operator !=(Identifier left, ChainPosition right)
    {
        Identifier first = left;
        ChainPosition second = right;
        return !(first == second);
    }

    /// <summary>
    /// 返回表示当前 <see cref="Identifier"/> 结构的字符串.
    /// </summary>
    /// <returns> 表示当前 <see cref="Identifier"/> 结构的字符串. </returns>
    public override string ToString()
    {
        int value = ID;
        // The text is the position name, then a separator, then the value formatted with a decoded
        // format string.
        string name = ChainPositionNames.GetName(Position());
        string separator = TextTables2.Decode(1247087262);
        return name + separator + value.ToString(TextTables2.Decode(145489031));
    }

    /// <summary>
    /// 获取元素在链上的位置.
    /// </summary>
    public readonly ChainPosition Position()
    {
        return position;
    }

    private void Position(ChainPosition value)
    {
        position = value;
    }
}
