using System.Runtime.InteropServices;

public sealed partial class NativeBindings : NativeLibraryBase
{
    /// <summary>
    /// Delegates bound to the native library's exported functions. Each is declared Cdecl below, so
    /// the signatures must match the exports exactly.
    /// </summary>
    private NativeBindings.InitDelegate initialize;
    private NativeBindings.UpdateDelegate update;
    private NativeBindings.VerifyDelegate verify;
    private NativeBindings.HashDelegate hash;
    private NativeBindings.FinalDelegate finalize;
    private readonly App.Charting.BindingType type;
    private string[] names;
    public App.Charting.BindingType Type
    {
        get
        {
            return type;
        }
    }
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate NativeBindings.Status InitDelegate(ref byte state);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate NativeBindings.Status UpdateDelegate(byte mode, byte flags, byte[] data, ref byte state, nint length);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate uint HashDelegate(string text, ref uint seed);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate NativeBindings.FinalStatus FinalDelegate(byte[] input, uint offset, uint length, byte[] key, byte[] output, uint outputSize, out uint written);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate bool VerifyDelegate(byte[] data, ushort dataLength, byte[] signature, ushort signatureLength, ref ushort result);

    public NativeBindings(App.Charting.BindingType type, string libraryPath) : base(libraryPath)
    {
        this.type = type;
    }

    /// <summary>
    /// Result codes of the library's exports; zero is success.
    /// </summary>
    private enum Status
    {
        Ok = 0,
    }

    private enum FinalStatus
    {
        Ok = 0,
    }
}
