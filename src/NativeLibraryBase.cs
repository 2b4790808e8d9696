using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native library whose exports are bound as delegates. Loading goes through LibraryHandle,
/// which throws its ArgumentException when the library cannot be loaded (it is a Windows DLL and
/// is absent elsewhere).
/// </summary>
public abstract class NativeLibraryBase : LibraryHandle
{
    protected NativeLibraryBase(string libraryPath) : base(libraryPath)
    {
    }

    /// <summary>
    /// The export of that name as a delegate, or null when the library has no such export.
    /// </summary>
    protected T GetFunction<T>(string name) where T : Delegate
    {
        IntPtr address = GetProcAddress(moduleHandle, name);
        if (address == IntPtr.Zero)
        {
            return null;
        }
        return Marshal.GetDelegateForFunctionPointer<T>(address);
    }
}
