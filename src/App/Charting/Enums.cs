/*
 * Holds the value sets shared across the charting code: diagnostic status bits, keyword ids for
 * ASAP2 description files, protocol, bus and channel choices, unit system, byte order, sync state
 * and the groups a layout is split into. Several are [Flags] enums whose members are single bits
 * meant to be OR-ed together, while the rest are plain lists of distinct cases. LayoutGroupKind
 * carries a StageAttribute and a ChannelFlagsAttribute on each member, which tie it to a position
 * and to the ICE channel, the EV channel or both. Description attributes supply display text where
 * present.
 */
using System;
using System.ComponentModel;

namespace App.Charting
{
    /// <summary>
    /// Each member is one bit of an eight-bit status, so a status of 0x09 decodes to
    /// DtcFailedAtRequestBit | DtcConfirmedFailedBit, and 0x00 has no named member.
    /// </summary>
    [Flags]
    public enum DtcStatusFlags
    {
        [Description("DTC failed at the time of DTC request")]
        DtcFailedAtRequestBit = 0x01,
        [Description("DTC failed on the current operation cycle")]
        DtcFailedCurrentCycleBit = 0x02,
        [Description("DTC failed on the current or previous operation cycle")]
        DtcPendingBit = 0x04,
        [Description("DTC is confirmed at the time of the request")]
        DtcConfirmedFailedBit = 0x08,
        [Description("DTC test not completed since the last code clear")]
        DtcTestNotCompletedSinceLastClear = 0x10,
        [Description("DTC test failed at least once since last code clear")]
        DtcTestFailedSinceLastClear = 0x20,
        [Description("DTC test not completed this operation cycle")]
        DtcDeactivateTestBit = 0x40,
        [Description("ECU is requesting warning Indicator to be active")]
        DtcMilRequestedBit = 0x80
    }

    /// <summary>
    /// Values run from 0 to 134 with no gaps, so an int cast outside that range gives an unnamed
    /// value. UNSUPPORTED is 0, which is also what an unassigned field holds.
    /// </summary>
    public enum Asap2Keyword
    {
        UNSUPPORTED = 0,
        PROJECT = 1,
        HEADER = 2,
        MODULE = 3,
        A2ML = 4,
        MOD_PAR = 5,
        MEMORY_LAYOUT = 6,
        IF_DATA = 7,
        MOD_COMMON = 8,
        DATA_LOGGER_TRIGGERS = 9,
        SWITCH_TRIGGERS = 10,
        AXIS_PTS = 11,
        CHARACTERISTIC = 12,
        AXIS_DESCR = 13,
        MEASUREMENT = 14,
        FUNCTION = 15,
        GROUP = 16,
        DEF_CHARACTERISTIC = 17,
        REF_CHARACTERISTIC = 18,
        REF_MEASUREMENT = 19,
        REF_GROUP = 20,
        IN_MEASUREMENT = 21,
        OUT_MEASUREMENT = 22,
        LOC_MEASUREMENT = 23,
        SUB_FUNCTION = 24,
        FUNCTION_LIST = 25,
        SUB_GROUP = 26,
        COMPU_METHOD = 27,
        COMPU_VTAB_RANGE = 28,
        COMPU_VTAB = 29,
        RECORD_LAYOUT = 30,
        CALIBRATION_METHOD = 31,
        CALIBRATION_HANDLE = 32,
        MEMORY_SEGMENT = 33,
        ANNOTATION = 34,
        ANNOTATION_TEXT = 35,
        COMPU_TAB = 36,
        FORMULA = 37,
        FIX_AXIS_PAR_LIST = 38,
        FRAME = 39,
        DEPENDENT_CHARACTERISTIC = 40,
        VIRTUAL_CHARACTERISTIC = 41,
        UNIT = 42,
        USER_RIGHTS = 43,
        VIRTUAL = 44,
        VAR_CRITERION = 45,
        VAR_CHARACTERISTIC = 46,
        VAR_ADDRESS = 47,
        VAR_FORBIDDEN_COMB = 48,
        BIT_OPERATION = 49,
        VARIANT_CODING = 50,
        BLOB = 51,
        INSTANCE = 52,
        TYPEDEF_STRUCTURE = 53,
        TYPEDEF_BLOB = 54,
        TYPEDEF_MEASUREMENT = 55,
        TYPEDEF_AXIS = 56,
        TYPEDEF_CHARACTERISTIC = 57,
        STRUCTURE_COMPONENT = 58,
        OVERWRITE = 59,
        TRANSFORMER = 60,
        TRANSFORMER_IN_OBJECTS = 61,
        TRANSFORMER_OUT_OBJECTS = 62,
        DAQ_LIST_CAN_ID = 63,
        DEFINED_PAGES = 64,
        CAN_PARAM = 65,
        CHECKSUM_PARAM = 66,
        TP_BLOB = 67,
        SEED_KEY = 68,
        SOURCE = 69,
        RASTER = 70,
        EVENT_GROUP = 71,
        QP_BLOB = 72,
        DP_BLOB = 73,
        KP_BLOB = 74,
        K_LINE = 75,
        CAN = 76,
        ADDRESS = 77,
        NETWORK_LIMITS = 78,
        TIME_DEF = 79,
        COPY = 80,
        FLASH_COPY = 81,
        FLASH = 82,
        DIAG_BAUD = 83,
        PAGE_SWITCH = 84,
        ROUTINE_PARA = 85,
        DATA_ADDRESS = 86,
        EVENT_CAN_ID_LIST = 87,
        CAN_FD = 88,
        PROTOCOL_LAYER = 89,
        SEGMENT = 90,
        CHECKSUM = 91,
        PAGE = 92,
        ADDRESS_MAPPING = 93,
        DAQ = 94,
        STIM = 95,
        DAQ_LIST = 96,
        EVENT = 97,
        DAQ_EVENT = 98,
        AVAILABLE_EVENT_LIST = 99,
        DEFAULT_EVENT_LIST = 100,
        CONSISTENCY_EVENT_LIST = 101,
        TIMESTAMP_SUPPORTED = 102,
        PAG = 103,
        PGM = 104,
        SECTOR = 105,
        XCP_ON_UDP_IP = 106,
        XCP_ON_TCP_IP = 107,
        XCP_ON_CAN = 108,
        TIME_CORRELATION = 109,
        CLOCK = 110,
        TIMESTAMP_CHARACTERIZATION = 111,
        PREDEFINED = 112,
        ODT = 113,
        ECU_STATES = 114,
        STATE = 115,
        MEMORY_ACCESS = 116,
        DAQ_MEMORY_CONSUMPTION = 117,
        MIN_CYCLE_TIME = 118,
        BUFFER_RESERVE_EVENT = 119,
        DAQ_PACKED_MODE = 120,
        CPU_LOAD_CONSUMPTION_DAQ = 121,
        CPU_LOAD_CONSUMPTION_STIM = 122,
        CPU_LOAD_CONSUMPTION_QUEUE = 123,
        CPU_LOAD_CONSUMPTION_QUEUE_STIM = 124,
        ODT_ENTRY_SIZE_FACTOR_TABLE = 125,
        CORE_LOAD_MAX = 126,
        CORE_LOAD_EP = 127,
        XCP_ON_USB = 128,
        DAQ_LIST_USB_ENDPOINT = 129,
        OUT_EP_CMD_STIM = 130,
        OUT_EP_ONLY_STIM = 131,
        IN_EP_ONLY_DAQ = 132,
        IN_EP_ONLY_EVSERV = 133,
        IN_EP_RESERR_DAQ_EVSERV = 134
    }

    /// <summary>
    /// Not marked [Flags]: AdjustAddressAndSize is 3, which equals Matched | AdjustAddress
    /// numerically but stands as its own case. Matched is the one member without a Description.
    /// </summary>
    internal enum AddressAdjustResult
    {
        [Description("not matched")]
        NotMatched = 0,
        Matched = 1,
        [Description("Updated")]
        AdjustAddress = 2,
        [Description("Updated; size differs!")]
        AdjustAddressAndSize = 3
    }

    /// <summary>
    /// Values rise with severity (Info 0, Warning 1, Error 2), so a comparison such as severity
    /// &gt;= Warning selects both warnings and errors.
    /// </summary>
    public enum MessageSeverity
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// Each protocol is its own bit, so a target with both CCP and XCP is 0x3. Unknown is 0, and
    /// HasFlag(Unknown) returns true for every value, so testing for Unknown needs an equality
    /// check instead.
    /// </summary>
    [Flags]
    public enum ProtocolFlags
    {
        Unknown = 0x0,
        CCP = 0x1,
        XCP = 0x2,
        UDS = 0x4
    }

    /// <summary>
    /// ICE | EV (3) marks something shared by both channels, as LayoutGroupKind.Dynamic does. No
    /// member is 0, so default(ChannelFlags) has no name.
    /// </summary>
    [Flags]
    public enum ChannelFlags
    {
        ICE = 0x1,
        EV = 0x2
    }

    /// <summary>
    /// Unknown is 0, so a field that is never assigned reads as Unknown.
    /// </summary>
    public enum BusType
    {
        Unknown = 0,
        UDP = 1,
        TCP = 2,
        CAN = 3,
        USB = 4,
        FlexRay = 5,
        SXL = 6
    }

    /// <summary>
    /// Stored as a byte; None (0) is the default value.
    /// </summary>
    public enum UnitType : byte
    {
        None = 0,
        Imperial = 1,
        Metric = 2,
        Native = 3
    }

    /// <summary>
    /// Two names share each value: MSB_FIRST and BIG_ENDIAN are both 1, and MSB_LAST and
    /// LITTLE_ENDIAN are both 2. They compare equal, and ToString on such a value may return either
    /// name, but the matching Description texts give the same display. NotSet is 0 and the default.
    /// </summary>
    public enum ByteOrder2
    {
        [Description("Big endian")]
        MSB_FIRST = 1,
        [Description("Big endian")]
        BIG_ENDIAN = 1,
        [Description("Little endian")]
        MSB_LAST = 2,
        [Description("Little endian")]
        LITTLE_ENDIAN = 2,
        [Description("Not set")]
        NotSet = 0
    }

    /// <summary>
    /// Synched is 0, so a default or unassigned SyncStatus reads as synched.
    /// </summary>
    public enum SyncStatus
    {
        Synched = 0,
        Error = 1,
        OnEcuOnly = 2,
        OnPcOnly = 3
    }

    /// <summary>
    /// The numeric values are not the display order: StageAttribute gives the position within a
    /// channel, and ChannelFlagsAttribute gives the channel. For ICE the stages run Logging 1,
    /// System 2, Sensors 3 up to UserDefined 14, and the EV members restart at 1. Description texts
    /// repeat across channels (Logging and LoggingEV both show "Logging"), so only the channel
    /// attribute tells them apart.
    /// </summary>
    public enum LayoutGroupKind
    {
        /// <summary>
        /// Dynamic has stage 100, above every other member, and both channel bits. It therefore
        /// belongs to ICE and EV and orders after all other groups in either.
        /// </summary>
        [Description("Dynamic")]
        [StageAttribute(100)]
        [ChannelFlagsAttribute(ChannelFlags.ICE | ChannelFlags.EV)]
        Dynamic = 2,
        [Description("Logging")]
        [StageAttribute(1)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Logging = 1,
        [Description("System")]
        [StageAttribute(2)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        System = 3,
        [Description("Sensor")]
        [StageAttribute(3)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Sensors = 0,
        [Description("Vehicle")]
        [StageAttribute(4)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Vehicle = 10,
        [Description("Idle")]
        [StageAttribute(5)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Idle = 4,
        [Description("Airflow")]
        [StageAttribute(6)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Airflow = 5,
        [Description("Fuel")]
        [StageAttribute(7)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Fuel = 6,
        [Description("Spark")]
        [StageAttribute(8)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Spark = 7,
        [Description("Transmission")]
        [StageAttribute(9)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Transmission = 8,
        [Description("Diagnostics")]
        [StageAttribute(10)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        Diagnostics = 9,
        [Description("Engine Protection")]
        [StageAttribute(11)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        EngineProtection = 11,
        [Description("Power Adder")]
        [StageAttribute(12)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        PowerAdder = 12,
        [Description("Race Functions")]
        [StageAttribute(13)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        RaceFunctions = 13,
        [Description("User Defined")]
        [StageAttribute(14)]
        [ChannelFlagsAttribute(ChannelFlags.ICE)]
        UserDefined = 14,
        /// <summary>
        /// EV kinds take values from 100, so they never collide with the ICE values 0 to 14.
        /// </summary>
        [Description("Logging")]
        [StageAttribute(1)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        LoggingEV = 100,
        [Description("System")]
        [StageAttribute(2)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        SystemEV = 101,
        [Description("Sensor")]
        [StageAttribute(3)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        SensorEV = 102,
        [Description("Vehicle")]
        [StageAttribute(4)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        VehicleEV = 103,
        [Description("Output")]
        [StageAttribute(5)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        OutputEV = 104,
        [Description("Diagnostics")]
        [StageAttribute(6)]
        [ChannelFlagsAttribute(ChannelFlags.EV)]
        DiagnosticsEV = 105
    }
}
