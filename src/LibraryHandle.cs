using System;
using System.Runtime.InteropServices;
using System.Text;

public abstract partial class LibraryHandle : IDisposable
{
    protected IntPtr moduleHandle;
    private string modulePath;
    
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
    private static extern IntPtr LoadLibrary(string path);
    
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
    protected static extern IntPtr GetProcAddress(IntPtr module, string procName);
    
    [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
    protected static extern IntPtr GetProcAddress(IntPtr module, uint ordinal);
    
    [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
    private static extern bool FreeLibrary(IntPtr module);
    
    [DllImport("kernel32.dll", EntryPoint = "GetModuleFileName")]
    private static extern uint GetModuleFileName(IntPtr module, StringBuilder fileName, uint size);

    public LibraryHandle(string libraryPath)
    {
        // Zero means nothing is loaded, and it is the value the failure check below tests.
        moduleHandle = IntPtr.Zero;
        this.amxf(libraryPath);
        moduleHandle = TryLoadLibrary(libraryPath);
        // LoadLibrary returns a null handle on failure, and the exception message includes the
        // requested path.
        if (moduleHandle == IntPtr.Zero)
        {
            throw new ArgumentException(StringTable.vqk(2071413655) + libraryPath + StringTable.vqk(2071413689));
        }
        // Any failure in this lookup is swallowed so it cannot fail a library that already loaded;
        // the buffer holds 256 characters.
        try
        {
            var sb = new StringBuilder(256);
            GetModuleFileName(moduleHandle, sb, (uint)sb.Capacity);
        }
        catch
        {
        }
    }

    public virtual void Dispose()
    {
        // Finalization is suppressed after the release, so the finalizer does not run again for
        // this instance.
        this.amxf(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Where kernel32 itself is missing (not Windows) the library counts as not loaded.
    /// </summary>
    private static IntPtr TryLoadLibrary(string path)
    {
        try
        {
            return LoadLibrary(path);
        }
        catch (DllNotFoundException)
        {
            return IntPtr.Zero;
        }
        catch (EntryPointNotFoundException)
        {
            return IntPtr.Zero;
        }
    }

    private void amxf(string path)
    {
        modulePath = path;
    }

    /// <summary>
    /// Releases the library once.
    /// </summary>
    protected virtual void amxf(bool disposing)
    {
        if (moduleHandle != IntPtr.Zero)
        {
            try
            {
                FreeLibrary(moduleHandle);
            }
            catch (DllNotFoundException)
            {
            }
            moduleHandle = IntPtr.Zero;
        }
    }

    ~LibraryHandle()
    {
        amxf(false);
    }
}
