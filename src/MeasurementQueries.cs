using System;

public static partial class MeasurementQueries
{
    public sealed partial class KeyHeader
    {
        private byte[] identifier;
        private byte typeCode;
        private byte version;
        private ushort sequence;
        private ushort length;
        private byte[] name;
        private byte[] code;
        private byte[] label;

        /// <summary>
        /// Field sizes are identifier 9, name 11, code 9 and label 17 bytes. With two single bytes
        /// and two 2-byte values they make a 52-byte record.
        /// </summary>
        public KeyHeader()
        {
            identifier = new byte[9];
            name = new byte[11];
            code = new byte[9];
            label = new byte[17];
        }

        public KeyHeader(byte[] data, int offset)
        {
            identifier = new byte[9];
            name = new byte[11];
            code = new byte[9];
            label = new byte[17];
            // Needs 52 bytes from offset; shorter input is logged and throws before any field is
            // read.
            if (data.Length < offset + 52)
            {
                ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(988150609));
                throw new Exception();
            }
            // Layout from offset: 0-8 identifier, 9 and 10 single bytes, 11 and 13 two-byte values
            // read by MathHelper.blen, 15 name, 26 code, 35 label, ending at 52.
            Array.Copy(data, offset, identifier, 0, 9);
            anfv(data[offset + 9]);
            anfw(data[offset + 10]);
            anfv(MathHelper.blen(data, offset + 11));
            anfw(MathHelper.blen(data, offset + 13));
            Array.Copy(data, offset + 15, name, 0, 11);
            Array.Copy(data, offset + 26, code, 0, 9);
            Array.Copy(data, offset + 35, label, 0, 17);
        }

        private void anfv(byte value)
        {
            typeCode = value;
        }

        private void anfw(byte value)
        {
            version = value;
        }

        private void anfv(ushort value)
        {
            sequence = value;
        }

        private void anfw(ushort value)
        {
            length = value;
        }

        /// <summary>
        /// The module type code.
        /// </summary>
        public byte anfv()
        {
            return typeCode;
        }

        /// <summary>
        /// The module version.
        /// </summary>
        public byte anfw()
        {
            return version;
        }

        /// <summary>
        /// The module sequence (build) number.
        /// </summary>
        public ushort anfx()
        {
            return sequence;
        }

        /// <summary>
        /// The module length field.
        /// </summary>
        public ushort anfy()
        {
            return length;
        }

        /// <summary>
        /// The module name.
        /// </summary>
        public string bmwj()
        {
            return Text(name);
        }

        /// <summary>
        /// The module code.
        /// </summary>
        public string bmwn()
        {
            return Text(code);
        }

        /// <summary>
        /// The module identifier.
        /// </summary>
        public string bmwo()
        {
            return Text(identifier);
        }

        /// <summary>
        /// The version (ToVersionString), as the selection dialog shows it.
        /// </summary>
        public string bmwl()
        {
            return ToVersionString();
        }

        /// <summary>
        /// The module label.
        /// </summary>
        public string anfz()
        {
            return Text(label);
        }

        /// <summary>
        /// The version the header carries, as type.version.sequence.
        /// </summary>
        public string ToVersionString()
        {
            return typeCode + "." + version + "." + sequence;
        }

        public string ToDisplayString()
        {
            return (Text(name) + " " + ToVersionString()).Trim();
        }

        private static string Text(byte[] field)
        {
            return System.Text.Encoding.ASCII.GetString(field).TrimEnd('\0', ' ');
        }
    }

    public sealed partial class MeasurementResult
    {
        private KeyHeader header;
        private uint fileOffset;
        private uint fileLength;
        private byte[] hash;
        private byte[] signature;
        private byte[] timestamp;
        private byte[] description;
        private byte[] reserved;
        private byte flags;
        private byte status;
        private static byte[] prefix;
        private static byte[] suffix;

        public MeasurementResult()
        {
            header = new KeyHeader();
            hash = new byte[32];
            signature = new byte[64];
            timestamp = new byte[8];
            description = new byte[64];
            reserved = new byte[26];
        }

        /// <summary>
        /// fileLength is set only when fileAppended is true; otherwise it stays 0.
        /// </summary>
        public MeasurementResult(byte[] fileHeader, uint fileOffset, KeyHeader header, bool fileAppended)
        {
            this.header = new KeyHeader();
            hash = new byte[32];
            signature = new byte[64];
            timestamp = new byte[8];
            description = new byte[64];
            reserved = new byte[26];
            if (fileAppended)
            {
                fileLength = Convert.ToUInt32(fileHeader.Length);
            }
            this.fileOffset = fileOffset;
            angn(header);
            angn(fileHeader, copyData: true);
        }

        public MeasurementResult(byte[] data, int offset)
        {
            header = new KeyHeader();
            hash = new byte[32];
            signature = new byte[64];
            timestamp = new byte[8];
            description = new byte[64];
            reserved = new byte[26];
            // A 256-byte record: 8 bytes of offset and length, the 52-byte key header, then 196
            // bytes of trailing fields.
            if (data.Length < offset + 256)
            {
                ErrorLog.LogHub.__nbc6c45f48a5b431f81982298(ResponseCacheTables.zeu(1207950036));
                throw new Exception();
            }
            fileOffset = MathHelper.waw(data, offset);
            fileLength = MathHelper.waw(data, offset + 4);
            angn(new KeyHeader(data, offset + 8));
            // Offsets of the form 52 + k skip the key header, and k starts at 8 for the two
            // leading uint32 fields. Hash is at 60..91, timestamp 92..99, signature 100..163,
            // description 164..227, status 228, reserved 229..254 and flags 255.
            Array.Copy(data, offset + 52 + 8, hash, 0, 32);
            Array.Copy(data, offset + 52 + 40, timestamp, 0, 8);
            Array.Copy(data, offset + 52 + 48, signature, 0, 64);
            Array.Copy(data, offset + 52 + 112, description, 0, 64);
            status = data[offset + 52 + 176];
            Array.Copy(data, offset + 52 + 177, reserved, 0, 26);
            flags = data[offset + 52 + 202];
        }

        /// <summary>
        /// The module's key header (its identity and version).
        /// </summary>
        public KeyHeader angn()
        {
            return header;
        }

        private void angn(KeyHeader value)
        {
            header = value;
        }

        public KeyHeader GetIdentity()
        {
            return header;
        }

        public KeyHeader GetVersionInfo()
        {
            return header;
        }

        /// <summary>
        /// Takes the SHA-256 of the file; with copyData the hash is stored in the record.
        /// </summary>
        private void angn(byte[] fileHeader, bool copyData)
        {
            byte[] digest = System.Security.Cryptography.SHA256.HashData(fileHeader);
            if (copyData)
            {
                Array.Copy(digest, hash, hash.Length);
            }
        }
    }
}
