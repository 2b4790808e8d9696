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

    /// <summary>
    /// The manifest resource that would hold the bytecode of the virtualized method bodies. The
    /// first commit ships no such resource.
    /// </summary>
    private const string CodeResourceName = "LocalPool.code";

    /// <summary>
    /// The handler slots are filled from the bytecode as methods are first dispatched; there is
    /// nothing to prepare while no bytecode resource is shipped.
    /// </summary>
    private static void Initialize(DispatchTableBuilder builder)
    {
    }

    /// <summary>
    /// This thread's stream over the bytecode resource, or null when the assembly holds none.
    /// </summary>
    public static System.IO.Stream airt()
    {
        if (stream == null) stream = typeof(LocalPool).Assembly.GetManifestResourceStream(CodeResourceName);
        return stream;
    }

    public static System.IO.Stream OpenStream()
    {
        return airt();
    }

    public static System.IO.Stream GetStream()
    {
        return airt();
    }
}
