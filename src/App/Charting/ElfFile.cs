/*
 * Reads an ELF file's main header, its section header table and the entries of one symbol table
 * into in-memory objects. Each on-disk record is mapped by byte position onto a sequential,
 * unpadded class, in a 32-bit or a 64-bit form chosen by the class byte. When the file's byte
 * order differs from the host's, each record's SwapBytes runs before its values are used. Open
 * builds the object, keeps the reader open for later reads and hands ownership of it to the
 * ElfFile, and Dispose closes it. FindSymbol resolves a name, first through the attached
 * ResourceIndex and then through the parsed symbol names, after StripIndexSuffix has split
 * trailing index notation off the name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Charting {
    internal sealed partial class ElfFile : IDisposable {
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public partial class ElfSymbolBase {
            /// <summary>
            /// Base of the 32-bit and 64-bit symbol records; with sequential Pack=1 layout the base
            /// field comes before derived fields, so NameOffset maps the first four bytes of either
            /// record. The virtual members throw NotSupportedException unless a derived record
            /// overrides them.
            /// </summary>
            public uint NameOffset;

            public virtual ulong Value => throw new NotSupportedException ();
            /// <summary>
            /// Takes the low four bits of the info byte; for example info 0x12 gives 0x12 &amp; 15
            /// = 2, which is Function.
            /// </summary>
            public SymbolType Type => ( SymbolType ) ( Info & 15 );

            public virtual ulong Size => throw new NotSupportedException ();

            public virtual ushort SectionIndex => throw new NotSupportedException ();

            internal virtual byte Info => throw new NotSupportedException ();

            public ulong GetSize () {
                return Size;
            }

            /// <summary>
            /// Converts only NameOffset; each override calls this first and then converts its own
            /// multi-byte fields.
            /// </summary>
            internal virtual void SwapBytes () {
                NameOffset = BitHelper.lpv ( NameOffset );
            }
        }

        public sealed partial class ElfSection {
            /// <summary>
            /// Name starts out null and is set only through the internal setter.
            /// </summary>
            string         name;
            ElfSectionBase header;

            internal ElfSection ( ElfSectionBase sectionHeader ) {
                this.bczu ( sectionHeader );
                Name = null;
            }

            public string Name { get => name; internal set => name = value; }

            internal void bczu ( ElfSectionBase sectionHeader ) {
                header = sectionHeader;
            }

            /// <summary>
            /// Getter form of the one-argument bczu; it returns the same header as GetHeader.
            /// </summary>
            internal ElfSectionBase bczu () {
                return header;
            }

            public ElfSectionBase GetHeader () {
                return header;
            }
        }

        public sealed partial class ElfSymbolEntry {
            string         name;
            ElfSymbolBase  symbol;

            /// <summary>
            /// Seeks to the string table offset plus NameOffset (0x1000 + 0x25 reads from 0x1025)
            /// and reads characters up to a NUL, decoded with the reader's encoding. This leaves
            /// the stream just after the terminator, so a caller must set Position again before its
            /// next read. Reaching the end of the stream first throws EndOfStreamException out of
            /// this constructor.
            /// </summary>
            internal ElfSymbolEntry ( ElfSymbolBase symbolHeader, ElfSectionBase stringTable, BinaryReader reader ) {
                this.bczz ( symbolHeader );
                Name = null;
                reader.BaseStream.Position = ( long ) ( stringTable.Offset +
                                                        symbolHeader.NameOffset );

                StringBuilder sb = new StringBuilder ();
                char          cc;

                while ( ( cc = reader.ReadChar () ) != 0 ) {
                    sb.Append ( cc );
                }

                Name = sb.ToString ();
            }

            public string Name { get => name; private set => name = value; }

            void bczz ( ElfSymbolBase symbolHeader ) {
                symbol = symbolHeader;
            }

            public ElfSymbolBase GetHeader () {
                return symbol;
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfSectionHeader64 : ElfSectionBase {
            /// <summary>
            /// Size of the whole unpadded layout, base fields included, which Open uses as the read
            /// length; because bytes are mapped by position, field order here must match the
            /// on-disk order.
            /// </summary>
            static internal readonly int StructSize = Marshal.SizeOf ( typeof ( ElfSectionHeader64 ) );
            FlagsType flags;
            ulong     address;
            ulong     offset;
            ulong     size;
            uint      link;
            uint      info;
            ulong     alignment;
            ulong     entrySize;

            public sealed override FlagsType Flags => flags;

            public sealed override ulong Address => address;

            public sealed override ulong Offset => offset;

            public sealed override ulong Size => size;

            public sealed override ulong Alignment => alignment;

            public sealed override ulong EntrySize => entrySize;

            public sealed override uint Link => link;

            public sealed override uint Info => info;

            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                // Flags is widened to ulong for the conversion because the enum's underlying type
                // is ulong.
                flags     = ( FlagsType ) BitHelper.lpv ( ( ulong ) flags );
                address   = BitHelper.lpv ( address );
                offset    = BitHelper.lpv ( offset );
                size      = BitHelper.lpv ( size );
                link      = BitHelper.lpv ( link );
                info      = BitHelper.lpv ( info );
                alignment = BitHelper.lpv ( alignment );
                entrySize = BitHelper.lpv ( entrySize );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfSectionHeader32 : ElfSectionBase {
            static internal readonly int StructSize = Marshal.SizeOf ( typeof ( ElfSectionHeader32 ) );
            uint flags;
            uint address;
            uint offset;
            uint size;
            uint link;
            uint info;
            uint alignment;
            uint entrySize;

            /// <summary>
            /// 32-bit values are widened to the base class's ulong and FlagsType types, so callers
            /// handle both classes alike.
            /// </summary>
            public sealed override FlagsType Flags => ( FlagsType ) flags;

            public sealed override ulong Address => address;

            public sealed override ulong Offset => offset;

            public sealed override ulong Size => size;

            public sealed override ulong Alignment => alignment;

            public sealed override ulong EntrySize => entrySize;

            public sealed override uint Link => link;

            public sealed override uint Info => info;

            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                flags = BitHelper.lpv ( flags );
                address = BitHelper.lpv ( address );
                offset = BitHelper.lpv ( offset );
                size = BitHelper.lpv ( size );
                link = BitHelper.lpv ( link );
                info = BitHelper.lpv ( info );
                alignment = BitHelper.lpv ( alignment );
                entrySize = BitHelper.lpv ( entrySize );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfHeader32 : ElfHeader {
            /// <summary>
            /// Open also uses this size as the smallest file length it accepts and as one of the
            /// two HeaderSize values it accepts.
            /// </summary>
            internal static readonly int StructSize = Marshal.SizeOf ( typeof ( ElfHeader32 ) );
            uint entryPoint;
            uint programHeaderOffset;
            uint sectionHeaderOffset;
            public uint Flags;
            ushort headerSize;
            public ushort ProgramHeaderEntrySize;
            public ushort ProgramHeaderCount;
            ushort sectionEntrySize;
            ushort sectionCount;
            public ushort StringTableIndex;

            public sealed override ushort HeaderSize => headerSize;

            public sealed override ushort SectionCount => sectionCount;

            public sealed override ushort SectionEntrySize => sectionEntrySize;

            public sealed override ushort SectionNamesIndex => StringTableIndex;

            public sealed override ulong EntryPoint => entryPoint;

            public sealed override ulong ProgramHeaderOffset => programHeaderOffset;

            public sealed override ulong SectionHeaderOffset => sectionHeaderOffset;

            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                entryPoint = BitHelper.lpv ( entryPoint );
                programHeaderOffset = BitHelper.lpv ( programHeaderOffset );
                sectionHeaderOffset = BitHelper.lpv ( sectionHeaderOffset );
                Flags = BitHelper.lpv ( Flags );
                headerSize = BitHelper.lpv ( headerSize );
                ProgramHeaderEntrySize = BitHelper.lpv ( ProgramHeaderEntrySize );
                ProgramHeaderCount = BitHelper.lpv ( ProgramHeaderCount );
                // Reads through the SectionEntrySize and SectionCount properties, which return
                // these same fields.
                sectionEntrySize = BitHelper.lpv ( SectionEntrySize );
                sectionCount = BitHelper.lpv ( SectionCount );
                StringTableIndex = BitHelper.lpv ( StringTableIndex );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfHeader64 : ElfHeader {
            static internal readonly int StructSize = Marshal.SizeOf ( typeof ( ElfHeader64 ) );
            ulong            entryPoint;
            ulong            programHeaderOffset;
            ulong            sectionHeaderOffset;
            public uint      Flags;
            ushort           headerSize;
            public ushort    ProgramHeaderEntrySize;
            public ushort    ProgramHeaderCount;
            ushort           sectionEntrySize;
            ushort           sectionCount;
            ushort           stringTableIndex;

            public sealed override ushort HeaderSize => headerSize;

            public sealed override ushort SectionCount => sectionCount;

            public sealed override ushort SectionEntrySize => sectionEntrySize;

            public sealed override ushort SectionNamesIndex => stringTableIndex;

            public sealed override ulong EntryPoint => entryPoint;

            public sealed override ulong ProgramHeaderOffset => programHeaderOffset;

            public sealed override ulong SectionHeaderOffset => sectionHeaderOffset;

            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                entryPoint             = BitHelper.lpv ( entryPoint );
                programHeaderOffset    = BitHelper.lpv ( programHeaderOffset );
                sectionHeaderOffset    = BitHelper.lpv ( sectionHeaderOffset );
                Flags                  = BitHelper.lpv ( Flags );
                headerSize             = BitHelper.lpv ( headerSize );
                ProgramHeaderEntrySize = BitHelper.lpv ( ProgramHeaderEntrySize );
                ProgramHeaderCount     = BitHelper.lpv ( ProgramHeaderCount );
                sectionEntrySize       = BitHelper.lpv ( sectionEntrySize );
                sectionCount           = BitHelper.lpv ( sectionCount );
                stringTableIndex       = BitHelper.lpv ( stringTableIndex );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfSymbol32 : ElfSymbolBase {
            /// <summary>
            /// In the 32-bit record, value and size come before the info, other and section index
            /// fields; ElfSymbol64 uses a different order, so the two layouts need separate types.
            /// </summary>
            uint symbolValue;
            uint size;
            public byte InfoBits;
            byte other;
            public ushort SectionHeaderIndex;

            public sealed override ulong Size => size;

            public sealed override ulong Value => symbolValue;

            public sealed override ushort SectionIndex => SectionHeaderIndex;

            internal sealed override byte Info => InfoBits;

            /// <summary>
            /// The info and other bytes are single bytes, so they need no byte-order conversion.
            /// </summary>
            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                symbolValue        = BitHelper.lpv ( symbolValue );
                size               = BitHelper.lpv ( size );
                SectionHeaderIndex = BitHelper.lpv (SectionHeaderIndex);
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal sealed class ElfSymbol64 : ElfSymbolBase {
            /// <summary>
            /// In the 64-bit record, info, other and the section index come before value and size.
            /// </summary>
            byte  infoBits;
            byte  other;
            public ushort SectionHeaderIndex;
            ulong symbolValue;
            ulong size;

            public sealed override ulong Size => size;

            public sealed override ulong Value => symbolValue;

            public sealed override ushort SectionIndex => SectionHeaderIndex;

            internal sealed override byte Info => infoBits;

            internal sealed override void SwapBytes () {
                base.SwapBytes ();
                SectionHeaderIndex = BitHelper.lpv ( SectionHeaderIndex );
                symbolValue = BitHelper.lpv ( symbolValue );
                size = BitHelper.lpv ( size );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public abstract partial class ElfSectionBase {
            /// <summary>
            /// Leading fields shared by both section header layouts; with sequential layout they
            /// come before the derived fields.
            /// </summary>
            public uint                NameOffset;
            public SectionKind         Kind;

            public abstract FlagsType Flags { get; }

            public abstract ulong Address { get; }

            public abstract ulong Offset { get; }

            public abstract ulong Size { get; }

            public abstract ulong Alignment { get; }

            public abstract ulong EntrySize { get; }

            public abstract uint Link { get; }

            public abstract uint Info { get; }

            public ulong GetSize () {
                return Size;
            }

            public ulong GetOffset () {
                return Offset;
            }

            internal virtual void SwapBytes () {
                NameOffset = BitHelper.lpv ( NameOffset );
                Kind       = ( SectionKind ) BitHelper.lpv ( ( uint ) Kind );
            }
        }

        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public abstract partial class ElfHeader {
            /// <summary>
            /// Leading fields shared by both header layouts; the padding fields keep the later
            /// fields at their on-disk positions, so none may be removed or reordered.
            /// </summary>
            public uint                 Version;
            public ElfClass             Class;
            public ElfEncoding          DataEncoding;
            public ElfMachine           Machine;
            public ElfOsAbi             OsAbi;
            public byte                 AbiVersion;
            byte                        padding1;
            ushort                      padding2;
            uint                        padding3;
            public ElfHeaderTable       HeaderTable;
            public ElfStringTable       StringTable;
            public uint                 ElfVersion;

            public abstract ushort HeaderSize { get; }

            public abstract ushort SectionCount { get; }

            public abstract ushort SectionEntrySize { get; }

            public abstract ushort SectionNamesIndex { get; }

            public abstract ulong EntryPoint { get; }

            public abstract ulong ProgramHeaderOffset { get; }

            public abstract ulong SectionHeaderOffset { get; }

            /// <summary>
            /// Only the multi-byte fields listed here and in the overrides are converted; Version
            /// and the single-byte fields are kept as read.
            /// </summary>
            internal virtual void SwapBytes () {
                HeaderTable = ( ElfHeaderTable ) BitHelper.lpv ( ( ushort ) HeaderTable );
                StringTable = ( ElfStringTable ) BitHelper.lpv ( ( ushort ) StringTable );
                ElfVersion  = BitHelper.lpv ( ElfVersion );
            }
        }

        /// <summary>
        /// Bit values that combine within one section header's flags; 32-bit headers cast their
        /// uint field to this type.
        /// </summary>
        [Flags]
        public enum FlagsType : ulong {
            WRITE          = 0x1UL,
            ALLOC          = 0x2UL,
            EXECINSTR      = 0x4UL,
            MERGE          = 0x10UL,
            STRINGS        = 0x20UL,
            INFO_LINK      = 0x40UL,
            LINK_ORDER     = 0x80UL,
            OS_NONCONFORMING = 0x100UL,
            GROUP          = 0x200UL,
            TLS            = 0x400UL,
            COMPRESSED     = 0x800UL,
        }

        /// <summary>
        /// Matched against the low four bits of a symbol's info byte; a value not listed here still
        /// casts without error.
        /// </summary>
        public enum SymbolType {
            None    = 0x00,
            Object  = 0x01,
            Function = 0x02,
            Section  = 0x03,
            File     = 0x04,
            Common   = 0x05,
            TLS      = 0x06,
            LoProc   = 0x0D,
            HiProc   = 0x0F,
        }

        /// <summary>
        /// The reader stays open after a successful Open and is owned by this object until Dispose
        /// closes it.
        /// </summary>
        ElfHeader             header;
        string                filePath;
        BinaryReader          reader;

        /// <summary>
        /// Private, so Open is the only way to create an instance here.
        /// </summary>
        ElfFile ( ElfHeader elfHeader, string path, BinaryReader binaryReader, bool byteSwapped ) {
            this.SetHeader ( elfHeader );
            filePath = path;

            this.SetReader ( binaryReader );
            SetByteSwapped ( byteSwapped );
        }

        static log4net.ILog      log                              = log4net.LogManager.GetLogger ( typeof ( ElfFile ) );
        /// <summary>
        /// Because Open never adds section header entry 0, entry i is expected at list position i -
        /// 1.
        /// </summary>
        SectionList              sections                         = new SectionList ();
        /// <summary>
        /// Keyed by symbol name; for a repeated name, the entry read last replaces the earlier one.
        /// </summary>
        NamedSymbolTable         namedSymbols                     = new NamedSymbolTable ();
        ResourceIndex            symbolResolver;
        /// <summary>
        /// Set by Load, apart from byteSwapped, which records the byte-order mismatch Open
        /// detected.
        /// </summary>
        bool                     needsByteSwap;
        int                      loadOrder;
        /// <summary>
        /// Set by Load and may be null, which in turn picks the caller's order in SetLoadOrder.
        /// </summary>
        HashSet<string>          wantedNames;
        bool                     byteSwapped;
        public ElfHeader Header () {
            return header;
        }

        void SetHeader ( ElfHeader elfHeader ) {
            header = elfHeader;
        }

        [CategoryAttribute ( "Data" )]
        [ReadOnlyAttribute ( true )]
        [DescriptionAttribute ( "Source file path." )]
        public string FilePath {
            get => filePath;
        }

        public        BinaryReader Reader () {
            return reader;
        }

        void SetReader( BinaryReader value) {
            reader = value;
        }

        public    SectionList Sections () {
            return sections;
        }

        void SetSections ( SectionList value ) {
            sections = value;
        }

        public NamedSymbolTable NamedSymbols () {
            return namedSymbols;
        }

        void SetNamedSymbols ( NamedSymbolTable value ) {
            namedSymbols = value;
        }

        public ResourceIndex SymbolResolver () {
            return symbolResolver;
        }

        internal void AttachIndex ( ResourceIndex index ) {
            SetSymbolResolver ( index );
        }

        internal void SetSymbolResolver( ResourceIndex value) {
            symbolResolver = value;
        }

        internal bool NeedsByteSwap () {
            return needsByteSwap;
        }

        internal void SetNeedsByteSwap ( bool value ) {
            needsByteSwap = value;
        }

        internal int LoadOrder () {
            return loadOrder;
        }

        internal void SetLoadOrder ( int value ) {
            loadOrder = value;
        }

        internal HashSet<string> WantedNames () {
            return wantedNames;
        }

        void SetWantedNames( HashSet<string> value) {
            wantedNames = value;
        }

        internal bool IsByteSwapped () {
            return byteSwapped;
        }

        void SetByteSwapped( bool value) {
            byteSwapped = value;
        }

        /// <summary>
        /// Returns null for a short file, a wrong magic value, an unknown class, an unexpected
        /// header size, a file with no symbol table from bdan, or any exception. The stream is
        /// closed in each null case and stays open only when an ElfFile is returned.
        /// </summary>
        public static ElfFile Open ( string path ) {
            ElfHeader                   elfHeader = null;

            FileStream fs_ = null;

            BinaryReader br_ = null;

            ElfFile elf_ = null;

            try {
                // A 1 MiB buffer and the RandomAccess hint suit the many seeks made below.
                fs_ = new FileStream ( path, FileMode.Open, FileAccess.Read, FileShare.Read,
                    1048576, FileOptions.RandomAccess );

                // A file smaller than a 32-bit header cannot hold any header; the finally block
                // closes the stream.
                if ( fs_.Length < ElfHeader32.StructSize ) {
                    return null;
                }

                br_ = new BinaryReader ( fs_, Encoding.UTF8 );

                // The first four bytes are compared as a uint in host byte order, and the fifth
                // byte gives the class.
                byte[] bytes = br_.ReadBytes ( 5 );
                var    magic = BitConverter.ToUInt32 ( bytes, 0 );

                if ( magic != 0x464c457f ) {
                    return null;
                }

                var elfClass = ( ElfClass ) bytes[4];

                // Rewinds so that the header struct is mapped from offset 0, identification bytes
                // included.
                br_.BaseStream.Position = 0;

                switch ( elfClass ) {
                    case ElfClass.ELFCLASS32:
                        bytes = br_.ReadBytes ( ElfHeader32.StructSize );

                        if ( BitHelper.lpw ( bytes, out ElfHeader32 phdr ) ) {
                            elfHeader = phdr;
                        }

                        break;
                    case ElfClass.ELFCLASS64:
                        bytes = br_.ReadBytes ( ElfHeader64.StructSize );

                        if ( BitHelper.lpw ( bytes, out ElfHeader64 phdr64 ) ) {
                            elfHeader = phdr64;
                        }

                        break;
                }

                if ( null == elfHeader ) return null;

                // A conversion is needed only when the file's encoding differs from the host's,
                // either MSB data on a little-endian host or LSB data on a big-endian host.
                bool swap = BitConverter.IsLittleEndian && elfHeader.DataEncoding == ElfEncoding.ELFDATA2MSB ||
                            !BitConverter.IsLittleEndian &&
                            elfHeader.DataEncoding == ElfEncoding.ELFDATA2LSB;

                if ( swap ) {
                    elfHeader.SwapBytes ();
                }

                // Checked after the conversion, because a header size still in the wrong byte
                // order would never match either struct size.
                if ( elfHeader.HeaderSize != ElfHeader32.StructSize &&
                     elfHeader.HeaderSize != ElfHeader64.StructSize ) {
                    return null;
                }

                // Created before the sections are read so that it owns br_; from here the finally
                // block leaves the reader open unless elf_ is reset to null.
                elf_ = new ElfFile ( elfHeader, path, br_, swap );

                ElfSectionBase namesSection = null;
                ElfSectionBase sectionHeader;

                // Starts at 1, so section header entry 0 is never read; an entry that fails to map
                // is skipped without adding anything to the list.
                for ( int index = 1;
                      index < elfHeader.SectionCount;
                      index++ ) {
                    // For example, offset 0x2000 and entry size 0x40 put entry 3 at 0x2000 + 3 *
                    // 0x40 = 0x20C0.
                    br_.BaseStream.Position = ( long ) elfHeader.SectionHeaderOffset +
                                              index * elfHeader.SectionEntrySize;
                    bytes = br_.ReadBytes ( ( int ) elfHeader.SectionEntrySize );

                    sectionHeader = null;

                    switch ( elfHeader.Class ) {
                        case ElfClass.ELFCLASS32:

                            if ( BitHelper.lpw ( bytes, out ElfSectionHeader32 shdr ) ) {
                                sectionHeader = shdr;
                            }

                            break;
                        case ElfClass.ELFCLASS64:

                            if ( BitHelper.lpw ( bytes, out ElfSectionHeader64 shdr64 ) ) {
                                sectionHeader = shdr64;
                            }

                            break;
                    }

                    if ( null == sectionHeader ) continue;
                    if ( swap ) {
                        sectionHeader.SwapBytes ();
                    }

                    elf_.Sections ().Add ( new ElfSection ( sectionHeader ) );

                    // namesSection stays null when SectionNamesIndex is 0, not below SectionCount,
                    // or names an entry that failed to map.
                    if ( elfHeader.SectionNamesIndex == index ) {
                        namesSection = sectionHeader;
                    }
                }

                elf_.Sections ().bdam ( namesSection, br_ );

                var shdrs = elf_.Sections ().bdan ();
                var strtab = elf_.Sections ().boax ();

                // Entry count is Size / EntrySize; 0x180 / 0x18 = 16 reads entries 1 to 15,
                // skipping entry 0. An EntrySize of 0 throws DivideByZeroException, which the
                // catch block turns into a null result.
                foreach ( var shdr in shdrs ) {
                    for ( ulong index = 1;
                          index < shdr.bczu ().Size /
                          shdr.bczu ().EntrySize;
                          index++ ) {
                        br_.BaseStream.Position = ( long ) (
                                                      shdr.bczu ().Offset +
                                                      index *
                                                      shdr.bczu ().EntrySize );

                        bytes = br_.ReadBytes ( ( int ) shdr.bczu ().EntrySize );

                        ElfSymbolBase symbol = null;

                        switch ( elfHeader.Class ) {
                            case ElfClass.ELFCLASS32:

                                if ( BitHelper.lpw ( bytes, out ElfSymbol32 sym ) ) {
                                    symbol = sym;
                                }

                                break;
                            case ElfClass.ELFCLASS64:

                                if ( BitHelper.lpw ( bytes, out ElfSymbol64 symbol64 ) ) {
                                    symbol = symbol64;
                                }

                                break;
                        }

                        if ( symbol == null ) {
                            continue;
                        }

                        if ( swap ) {
                            symbol.SwapBytes ();
                        }

                        // Reading the name moves the stream, which is harmless because each
                        // iteration sets Position first.
                        var symInfo = new ElfSymbolEntry ( symbol, strtab.bczu (), br_ );

                        // Symbols with an empty name are not indexed.
                        if ( !string.IsNullOrEmpty ( symInfo.Name ) ) {
                            elf_.NamedSymbols () [ symInfo.Name ] = symInfo;
                        }
                    }

                    // The return sits inside the foreach, so only the first element from bdan is
                    // read; with none, control reaches the null return below and the finally block
                    // closes the reader.
                    return elf_;
                }

                elf_ = null;
                return null;
            } catch ( Exception ex ) {
                // Any exception, including truncated reads, is logged at Fatal with the path and
                // yields null.
                log.Fatal ( Localizer.vqk ( 2071413345 ) + path, ex );
                elf_ = null;
                return null;
            } finally {
                // Closing br_ also closes the FileStream under it, as BinaryReader does by
                // default; fs_ is closed directly only when no reader was built.
                if ( elf_ == null ) {
                    if ( br_ != null ) {
                        br_.Close ();
                    } else if ( fs_ != null ) {
                        fs_.Close ();
                    }
                }
            }
        }

        /// <summary>
        /// Records what was requested and then builds a ResourceIndex over this file; it returns
        /// nothing and does not throw.
        /// </summary>
        public void Load ( HashSet<string> names, bool swap, int order ) {
            try {
                this.SetWantedNames ( names );

                // A null names set keeps the caller's order; any non-null set gives int.MaxValue
                // instead.
                this.SetLoadOrder ( names == null ? order : int.MaxValue );
                this.SetNeedsByteSwap ( swap );

                // Passes the byte order detected by Open, not the swap argument; the new object is
                // not assigned in this method.
                new ResourceIndex ( this.IsByteSwapped (), this );
            } catch ( Exception ex ) {
                // Exceptions are logged at Info level and swallowed, so the caller is not told of
                // a failure.
                log.Info ( Localizer.vqk ( 2071413305 ), ex );
            }
        }

        /// <summary>
        /// Undoes the skipped entry 0: SectionIndex 3 gives Sections()[2], while SectionIndex 0
        /// gives -1 and returns null, as does any index past the end of the list.
        /// </summary>
        public ElfSection GetSectionForSymbol ( ElfSymbolBase symbol ) {
            int index = symbol.SectionIndex - 1;

            if ( index < 0 || index >= Sections ().Count ) return null;
            return Sections () [ index ];
        }

        public uint WriteSections ( List<TypedSetting> settings, string path, awe target, bool adjustSize, bool describe ) {
            var directory = Path.GetDirectoryName ( path );

            // A path with no directory part skips creation; otherwise any missing directories are
            // created first.
            if ( !string.IsNullOrEmpty ( directory ) ) {
                if ( !Directory.Exists ( directory ) ) {
                    Directory.CreateDirectory ( directory );
                }
            }

            var count = ( uint ) 0;

            foreach ( var setting in settings ) {
                // The describe case is tested first, so a type-0 setting is never counted when
                // describe is true.
                if ( describe && ( int ) setting.Type == 0 ) {
                    // The cast throws InvalidCastException if the value is not a DescribedBase,
                    // and nothing here catches it.
                    CharacteristicInfo.bbsb ( ( DescribedBase ) setting.vnd () );
                } else if ( setting.Type == AddressAdjustResult.AdjustAddress ||
                            setting.Type == AddressAdjustResult.AdjustAddressAndSize & adjustSize ) {
                    // Since == binds tighter than &, AdjustAddressAndSize entries count only when
                    // adjustSize is true, while AdjustAddress entries always count; the return
                    // value is the number of settings written here.
                    setting.vnd ().biyk = ( uint ) setting.bldf ();
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns a resolver match with elementIndex 0, or else a new DigestState2 over the parsed
        /// symbol with elementIndex as affl gave it, or null.
        /// </summary>
        DigestState2 FindSymbol ( SymbolReference reference, out int elementIndex ){
            var name       = reference.affl ( out elementIndex );
            var lookupName = name;

            try {
                // On failure, such as an empty name or an index too large for uint, the error is
                // logged and lookupName stays the full name.
                lookupName = StripIndexSuffix ( ref name );
            } catch ( Exception es ) {
                log.Error ( Localizer.vqk ( 2071413710 ), es );
            }

            // The resolver is searched with name, which StripIndexSuffix may have rewritten.
            if ( SymbolResolver() != null && SymbolResolver().bmld().TryGetValue(name, out DigestState2 match)){
                elementIndex = 0;
                return match;
            }

            ElfSymbolEntry entry;

            // The fallback searches the parsed symbols by the base name, without any index suffix.
            if (!NamedSymbols().TryGetValue(lookupName, out entry)){
                return null;
            }

            return( new DigestState2 ( entry, null ) );
        }

        /// <summary>
        /// Scans from the end of the name for index groups and returns the text before them;
        /// "arr[3]" gives "arr" and leaves name unchanged. For "tbl.07", a dot separator and a
        /// leading zero make it rebuild name as "tbl" plus the index 7 in the Localizer format, and
        /// it still returns "tbl".
        /// </summary>
        static string StripIndexSuffix ( ref string name ) {
            var index              = name.Length - 1;
            // An empty name throws IndexOutOfRangeException here. A trailing underscore makes any
            // non-letter character act as a separator.
            var trailingUnderscore = '_' == name [ index ];
            bool         allBrackets = true;
            bool         leadingZero = false;
            List<uint>   indices     = null;
            char         ch;
            StringBuilder digits     = new StringBuilder ();
            var           cut        = index;

            // The loop stops before position 0, so the first character is never examined.
            for ( ; index > 0; index-- ) {
                ch = name [ index ];

                // A letter ends the scan; digits read just before it with no separator are
                // dropped, so "abc12" comes back unchanged.
                if ( char.IsLetter ( ch ) ) {
                    break;
                }

                if ( char.IsDigit ( ch ) ) {
                    digits.Insert ( 0, ch );
                } else {
                    // Without a trailing underscore, only '.', '[' and ']' may separate indices;
                    // any other character cancels all stripping.
                    if ( !trailingUnderscore && ch != '.' && ch != ']' && ch != '[' ) {
                        cut = name.Length - 1;
                        break;
                    }

                    // A separator after a run of digits ends one index: a separator other than '['
                    // clears allBrackets, and a first digit of '0' sets leadingZero.
                    if ( digits.Length > 0 ) {
                        if ( ch != '[' ) {
                            allBrackets = false;
                        }

                        if ( !leadingZero && digits[0] == '0' )  {
                            leadingZero = true;
                        }

                        if ( indices == null )                   {
                            indices = new List<uint> ();
                        }

                        // Digits beyond the uint range throw OverflowException, which FindSymbol
                        // logs.
                        indices.Add ( uint.Parse ( digits.ToString () ) );
                        digits.Clear ();
                    }

                    // Everything from this separator onward belongs to the suffix.
                    cut = index - 1;
                }
            }

            // cut unchanged means no separator was accepted, so the name is returned whole.
            if ( cut == name.Length - 1 ) return name;

            var baseName = name.Substring ( 0, cut + 1 );

            if ( !allBrackets | leadingZero ) {
                StringBuilder SB = new StringBuilder ( baseName );
                // Indices were gathered right to left, so they are reversed into their written
                // order.
                indices.Reverse ();

                foreach ( uint idx in indices ) {
                    SB.Append ( string.Format ( Localizer.vqk ( 2071398272 ), idx ) );
                }

                name = SB.ToString ();
            }

            // The base name is returned whether or not name was rewritten.
            return baseName;
        }

        /// <summary>
        /// Closing the reader also closes its stream, so no further reads through this object are
        /// possible.
        /// </summary>
        public void Dispose () {
            if ( Reader () != null )     {
                Reader ().Close ();
            }
        }
    }
}
