using App.Charting;
using bravelia.ASAP2.KWP;
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Header of the flash-programming protocol, edited in a property grid and serialized to XML.
/// </summary>
internal sealed class ProtocolInfo : PacketBase {

    private hfk _header;

    private uint _dataLength;

    private ushort _controlList;

    private ushort _reserved;

    private Descriptor2 _descriptor;

    private bool _hasData;

    private ushort _version;
    /// <summary>
    /// Serialized as an XML attribute and shown in hexadecimal in the grid, so typed values are
    /// parsed as hex.
    /// </summary>
    [XmlAttribute, Category("Data"), TypeConverter(typeof(HexValueConverter))]
    public ushort Version {
        get { return _version; }
        set { _version = value; }
    }

    private App.Charting.ByteOrder2 _byteOrder;
    /// <summary>
    /// The converter controls how the byte order is listed and chosen in the grid.
    /// </summary>
    [XmlAttribute, Category("Data"), TypeConverter(typeof(ByteOrderConverter))]
    public App.Charting.ByteOrder2 ByteOrder {
        get { return _byteOrder; }
        set { _byteOrder = value; }
    }

    public override string ToString() {
        string format = StringTable.vqk(2071399910);
        // The extra suffix is added only when bjjk is exactly -1; any other value leaves it out.
        string suffix = bjjk == -1 ? StringTable.vqk(2071396375) : string.Empty;
        // The suffix fills placeholder 0 and Version fills placeholder 1, so the format string
        // must use that order.
        return string.Format(format, suffix, Version);
    }

    DataAccessInfo _XdfReadQuery;
    /// <summary>
    /// The expandable converter lets the grid open these nested records in place instead of showing
    /// one line of text.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class DataAccessInfo {
        uint _requestCurrentCalibrationDataIdentifier; // Dynamic address in master RAM of requested calibration Data identifier
        uint _currentCalibrationDataIdentifierLength; // Dynamic actual length of calibration Data identifier
        uint _requestSerialNumber; // Dynamic address in master RAM of requested serial number
        uint _serialNumberLength; // Dynamic actual length of serial number
        uint _requestSoftwareVersion; // Dynamic address in master RAM of requested software version
        uint _softwareVersionLength; // Dynamic actual length of software version
        KWP_DATA_ACCESS_FLAGS _accessMode; // Dynamic service used for reading the three previous parameters
    }
    AccessInfo _XdfWriteQuery;
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class AccessInfo {
        uint _reprogrammingRequestFlag; // Dynamic address in master RAM of reprogramming request flag (must be '1' after writing, '0' after deleting)
        uint _requestFlagLength; // For multibyte reprogramming flag, length in bytes of reprogramming request flag
        KWP_DATA_ACCESS_FLAGS _accessMode; // Dynamic service used for writing previous parameter
    }
    /// <summary>
    /// One entry per upload step; order follows the array.
    /// </summary>
    IdentifierEntry[] _XdfUploadCommand;
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class IdentifierEntry {
        ushort _vectorSize; // Size in bytes of a vector value
        ushort _vectorNumber; // Number of blank vectors. This table must contain at least ‘VectorNumber’ entries
        ushort _six; // 0001 0000 0000 0110 - indicates both preprogramming vector and bank size 16 bits
    }
    TimingEntry[] _XdfDownloadCommands;
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class TimingEntry {
        uint _maximalPacketLength; // Dynamic maximal reponse diagnostic service length allowed with the microcontroller
        ushort _transferSize; // Number of bytes per page (which limits the maximal power of the corresponding diagnostic service)
        uint _one; // 1 for KWP in S19, 0 for KWP in HEX
    }
    TimingRecord[] _XdfEraseCommands;
}
