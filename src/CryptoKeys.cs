using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// A public static mutable array, so any writer replaces or alters it for every reader in the
/// process.
/// </summary>
internal static class CryptoKeys
{
    public static byte[] key;
}
