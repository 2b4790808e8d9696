/*
 * Holds package metadata and an entry list. The default constructor sets a default Guid and the
 * current UTC time, and the other two read from a file or a byte array by handing the stream to
 * Attach.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class PackageManifest : IStreamReader
{
    private Guid id;
    private Version version;
    private byte kind;
    private DateTime createdUtc;
    private Version minimumVersion;
    private Version maximumVersion;
    private Version toolVersion;
    private Version formatVersion;
    private string name;
    private List<string> entries = new List<string>();

    public PackageManifest()
    {
        SetId(default(Guid));
        SetCreated(DateTime.UtcNow);
    }

    public PackageManifest(string path)
    {
        entries = new List<string>();
        using (Stream stream = File.OpenRead(path))
        {
            // The stream is disposed as soon as Attach returns, so Attach must finish reading
            // within this call.
            Attach(stream);
        }
    }

    public PackageManifest(byte[] data)
    {
        entries = new List<string>();
        using (MemoryStream stream = new MemoryStream(data))
        {
            Attach(stream);
        }
    }
}
