using System;

internal static partial class LocalPool
{
    private static ConstantTable table;
    [ThreadStatic]
    private static System.IO.Stream stream;
    /// <summary>
    /// Synchronized, so the shared table is created and initialized only once, even under
    /// concurrent callers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static DispatchTableBuilder Do()
    {
        bool created = default;
        if (table == null) { table = new ConstantTable(); created = true; }
        DispatchTableBuilder builder = new DispatchTableBuilder(table);
        // Only the call that created the table initializes it through its builder.
        if (created) Initialize(builder);
        return builder;
    }
}
