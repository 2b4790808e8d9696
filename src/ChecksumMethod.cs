using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// Stored as a byte. NotSet is 0, so a default-initialised field reads as NotSet rather than as a
/// real method.
/// </summary>
public enum ChecksumMethod : byte
{
    NotSet = 0,
    Add11 = 1,
    Add12 = 2,
    Add14 = 3,
    Crc8 = 4,
    Crc16 = 5,
    Crc32 = 6,
    Crc216 = 7,
    Add22 = 8,
    Add24 = 9,
    Add44 = 10,
    /// <summary>
    /// Values run from 0 to 12 without gaps. A new member should take 13 so that stored bytes keep
    /// their meaning.
    /// </summary>
    USER_DEFINED = 11,
    CRC_16_CITT = 12,
}
