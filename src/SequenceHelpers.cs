using System.Collections.Generic;

internal static partial class SequenceHelpers
{
    private static int counter;
    [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "MoveFileEx")]
    private static extern bool MoveFile(string existingFileName, string newFileName, int flags);
    private sealed partial class KeySchedule
    {
        private byte[] state = new byte[256];
        private int i;
        private int j;
        /// <summary>
        /// Builds a 256-byte permutation from the key. An empty key makes i % keyLength throw
        /// DivideByZeroException.
        /// </summary>
        public KeySchedule(byte[] key)
        {
            int keyLength = key.Length;
            i = 0;
            while (i < 256)
            {
                state[i] = (byte)i;
                i++;
            }
            i = (j = 0);
            while (i < 256)
            {
                // & binds more loosely than +, so the whole sum is masked. For example, j 250, key
                // byte 3 and state 10 give 263 & 255 = 7.
                j = j + key[i % keyLength] + state[i] & 255;
                Swap(i, j);
                i++;
            }
        }
    }
    private static class AssemblyCache
    {
        /// <summary>
        /// Ordinal comparison, so keys differing only in case are separate entries.
        /// </summary>
        internal static readonly System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> Assemblies = new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>((System.Collections.Generic.IEqualityComparer<string>)System.StringComparer.Ordinal);
    }
    private static class EnumeratorHolder
    {
        internal struct ReadHandle
        {
            private readonly string path;
            private System.IO.FileStream stream;
            public ReadHandle(string fileName)
            {
                this = default(ReadHandle);
                path = fileName;
            }
        }
        internal sealed class ManifestInfo
        {
            public string Name;
            private string version;
            public string Culture;
            public string Build;
            public bool IsRetail;
            public bool IsLocal;
            public bool IsSigned;
            public bool IsCompressed;
            public bool IsDebug;
            public bool IsPrivate;
            public string Source;
            private string resourceName;
        }
    }
    private struct VersionSpec
    {
        public System.Version Version;
        public bool HasVersion;
        public string Remainder;
        public string Culture;
        public bool HasCulture;
        public string PublicKeyToken;
        public bool HasPublicKeyToken;
        public VersionSpec(string name)
        {
            this = default(VersionSpec);
            Version = new System.Version();
            Remainder = string.Empty;
            // The name is split on commas, and each part is matched by a case-insensitive prefix.
            // A part matching no prefix becomes Remainder, so the last such part wins.
            foreach (string part in name.Split(new char[] { ',' }))
            {
                string trimmed = part.Trim();
                if (trimmed.StartsWith(StringTable.Get(2071412781), System.StringComparison.OrdinalIgnoreCase))
                {
                    // System.Version throws on text it cannot parse, so a malformed version part
                    // aborts the whole parse.
                    Version = new System.Version(trimmed.Substring(StringTable.Get(2071412781).Length));
                    HasVersion = true;
                }
                else if (trimmed.StartsWith(StringTable.Get(2071413212), System.StringComparison.OrdinalIgnoreCase))
                {
                    Culture = trimmed.Substring(StringTable.Get(2071413212).Length);
                    // This special culture value is stored as null, but HasCulture still records
                    // that the part was present.
                    if (Culture.Equals(StringTable.Get(2071413199), System.StringComparison.OrdinalIgnoreCase))
                    {
                        Culture = null;
                    }
                    HasCulture = true;
                }
                else if (trimmed.StartsWith(StringTable.Get(2071413241), System.StringComparison.OrdinalIgnoreCase))
                {
                    PublicKeyToken = trimmed.Substring(StringTable.Get(2071413241).Length);
                    // This special token value is stored as null, while HasPublicKeyToken still
                    // records that the part was present.
                    if (PublicKeyToken.Equals(StringTable.Get(2071156088), System.StringComparison.OrdinalIgnoreCase))
                    {
                        PublicKeyToken = null;
                    }
                    HasPublicKeyToken = true;
                }
                else
                {
                    Remainder = trimmed;
                }
            }
        }
    }

    private sealed partial class KeySchedule
    {
        private void Swap(int first, int second)
        {
            byte value = state[first];
            state[first] = state[second];
            state[second] = value;
        }
    }
}
