/// <summary>
/// The DWARF tag of a debugging information entry (what the node describes).
/// </summary>
internal enum NodePath : int
{
    none = 0,
    array_type = 1,
    class_type = 2,
    enumeration_type = 4,
    member = 13,
    pointer_type = 15,
    compile_unit = 17,
    structure_type = 19,
    typedef = 22,
    union_type = 23,
    subrange_type = 33,
    base_type = 36,
    const_type = 38,
    enumerator = 40,
    subprogram = 46,
    variable = 52,
    volatile_type = 53,
}
