/*
 * Keeps static lookup state: a reader over the MD5 source, a name map and a map from node to name.
 */
using System.Collections.Generic;

internal sealed partial class DigestRegistry
{
    private static readonly BufferedReaderBase Md5Reader = new BufferedReaderBase(BufferSource.MD5);
    private static readonly Dictionary<string, BufferSource> NameMap = CreateNameMap();
    private static readonly Dictionary<DataNode, string> OidNames = CreateOidNames();
}
