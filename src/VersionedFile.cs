#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Intrinsics.X86;
using System.Text;
using System.Xml.Serialization;

internal sealed class VersionedFile : IFileStore
{
    /// <summary>
    /// Opens or creates a versioned data file. A missing file with write false leaves Version at 0
    /// and nothing on disk. With write true a new file is created with a header and an empty item.
    /// CreateNew throws if another process creates the file in between.
    /// </summary>
    public VersionedFile(string path, bool write, byte version)
    {
        FilePath = path;
        if (!File.Exists(path))
        {
            if (write)
            {
                using var fileStream = File.Open(FilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
                using (var binaryWriter = new BinaryWriter(fileStream))
                {
                    Version = version;
                    // Header word: the low 24 bits are a fixed signature and the top byte is the
                    // version. For example version 4 gives 0x04000000 | 5525576.
                    var value = (uint)(5525576L | ((long)Version << 24));
                    binaryWriter.Write(value);
                    binaryWriter.Write(184595817u);
                    var item = new Item2();
                    item.bbkz(binaryWriter);
                    return;
                }
            }

            return;
        }

        using (var binaryReader = new BinaryReader(File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
        {
            // A file shorter than the 4-byte header cannot hold a signature, so it is rejected
            // before reading.
            if (binaryReader.BaseStream.Length < 4L)
            {
                throw new InvalidDataException();
            }

            var data = binaryReader.ReadUInt32();
            // Only the low 24 bits are compared, because the top byte carries the version.
            if ((data & 16777215u) != 5525576u)
            {
                throw new InvalidDataException();
            }

            Version = (byte)(data >> 24);
            // Only versions 1 to 4 are accepted. CurrentVersion is the upper bound.
            if (Version < 1 || Version > 4)
            {
                throw new InvalidDataException();
            }

            var item = bsj.sdo(binaryReader);
            bsj.sdo(binaryReader, item, null);
        }
    }

    public byte Version
    {
        get { return fileVersion; }
        private set { fileVersion = value; }
    }

    public readonly string FilePath;

    public static readonly byte CurrentVersion = 4;

    private byte fileVersion;
}
