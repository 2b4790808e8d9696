/*
 * Gives each EcuError code a display message and turns any code into text. The message table is
 * built on the class's first use, with each text fetched from ResponseCacheTables, and GetMessage
 * looks the code up there. A code added to the enum without a table entry still displays, as its
 * name.
 */
using System;
using System.Collections.Generic;

public static class EcuErrors
{
    /// <summary>
    /// Entries are keyed by enum value, so Success, None and Ok share one entry. A second entry for
    /// an alias would be a duplicate key, and the type initializer would throw. The
    /// failed-connection text is two table strings joined by Environment.NewLine, so it shows on
    /// two lines. Because this is a public field, callers can add or replace messages at run time.
    /// </summary>
    public static Dictionary<EcuError, string> MessagesByCode = new Dictionary<EcuError, string>
    {
        { EcuError.Success, ResponseCacheTables.Get(603552343) },
        { EcuError.Fail, ResponseCacheTables.Get(790994564) },
        { EcuError.UnsupportedOperation, ResponseCacheTables.Get(2070404476) },
        { EcuError.UnexpectedError, ResponseCacheTables.Get(826622927) },
        { EcuError.MismatchedDataTypes, ResponseCacheTables.Get(1391489863) },
        { EcuError.TuneFileNotOpenedYet, ResponseCacheTables.Get(28371554) },
        { EcuError.TuneFileSaveFailed, ResponseCacheTables.Get(370109872) },
        { EcuError.TuneFileOpenFailed, ResponseCacheTables.Get(2021955148) },
        { EcuError.TuneComparisonFileOpenFailed, ResponseCacheTables.Get(721284433) },
        { EcuError.LogFileExportError, ResponseCacheTables.Get(1318558297) },
        { EcuError.LogFileSaveError, ResponseCacheTables.Get(74193032) },
        { EcuError.OpenLogFileIOError, ResponseCacheTables.Get(368665799) },
        { EcuError.OpenLogFileException, ResponseCacheTables.Get(1650103972) },
        { EcuError.SaveLayoutError, ResponseCacheTables.Get(534062594) },
        { EcuError.OpenLayoutError, ResponseCacheTables.Get(930730115) },
        { EcuError.NotConnectedToEcu, ResponseCacheTables.Get(653101568) },
        { EcuError.AlreadyConnectedToEcu, ResponseCacheTables.Get(2015781605) },
        { EcuError.FailedConnectingToEcu, ResponseCacheTables.Get(674219775) + Environment.NewLine + ResponseCacheTables.Get(1571029919) },
        { EcuError.IncorrectConnectionInfo, ResponseCacheTables.Get(942085856) },
        { EcuError.CharacteristicNotFound, ResponseCacheTables.Get(1811664751) },
        { EcuError.SeedKeyUnlockFail, ResponseCacheTables.Get(1016262456) },
        { EcuError.EnterBootloaderFailed, ResponseCacheTables.Get(1609543162) },
        { EcuError.ExitBootloaderFailed, ResponseCacheTables.Get(468922496) },
        { EcuError.ProgramStartFailed, ResponseCacheTables.Get(1087531914) },
        { EcuError.ProgramFormatFailed, ResponseCacheTables.Get(2075299320) },
        { EcuError.ProgramClearFailed, ResponseCacheTables.Get(1009164873) },
        { EcuError.ProgramPrepareFailed, ResponseCacheTables.Get(950232763) },
        { EcuError.GenericErrorDuringEnterBootloader, ResponseCacheTables.Get(640576648) },
        { EcuError.EcuProgramFailed, ResponseCacheTables.Get(231933363) },
        { EcuError.WriteMemoryFailed, ResponseCacheTables.Get(1161964897) },
        { EcuError.ReadMemoryFailed, ResponseCacheTables.Get(1493249687) },
        { EcuError.FileTypeNotRecognized, ResponseCacheTables.Get(1920623194) },
        { EcuError.FileNotFoundInStorage, ResponseCacheTables.Get(1247329509) },
        { EcuError.AnotherFileIsCurrentlyRead, ResponseCacheTables.Get(1866906193) },
        { EcuError.FailedReadTuneStart, ResponseCacheTables.Get(355295609) },
        { EcuError.FileMayBeCorrupt, ResponseCacheTables.Get(1407709640) },
        { EcuError.FileReadProcessNotStarted, ResponseCacheTables.Get(1174045324) },
        { EcuError.FileTypeDontMatch, ResponseCacheTables.Get(1344979484) },
        { EcuError.FailedReadingOfTheFile, ResponseCacheTables.Get(900132778) },
        { EcuError.FailedWriteTuneStart, ResponseCacheTables.Get(430916119) },
        { EcuError.NotEnoughSpaceForNewFile, ResponseCacheTables.Get(1545346063) },
        { EcuError.TooManyOpenFilesCantGetFreeBlockAddress, ResponseCacheTables.Get(1136585408) },
        { EcuError.FileSizeTooBigToWrite, ResponseCacheTables.Get(346412573) },
        { EcuError.FailedWritingOfTheFile, ResponseCacheTables.Get(1106601434) },
        { EcuError.DataSizeDoesntMatchMessageSize, ResponseCacheTables.Get(1762315183) },
        { EcuError.IncorrectStartWriteOfFile, ResponseCacheTables.Get(2028387532) },
        { EcuError.NoTuneFileOnEcu, ResponseCacheTables.Get(1050912942) }
    };

    /// <summary>
    /// The display text of an error; a code with no entry shows its name.
    /// </summary>
    public static string GetMessage(EcuError error)
    {
        string message;
        // For example, StartCrankCamOffsetFailed has no entry and shows as
        // "StartCrankCamOffsetFailed", and a cast number with no name, such as 9999, shows as
        // "9999".
        return MessagesByCode.TryGetValue(error, out message) ? message : error.ToString();
    }

    /// <summary>
    /// Values are set explicitly and leave gaps between bands. Code must not assume that
    /// neighbouring numbers exist or step through codes by adding one.
    /// </summary>
    public enum EcuError
    {
        Success = 0,
        /// <summary>
        /// None and Ok are extra names for 0, and Enum.ToString on 0 may return any of the three,
        /// so the text for 0 should come from the table.
        /// </summary>
        None = Success,
        Ok = Success,
        Fail = 1,
        UnsupportedOperation = 2,
        UnexpectedError = 3,
        MismatchedDataTypes = 4,
        /// <summary>
        /// Codes 11 to 14 cover tune files.
        /// </summary>
        TuneFileNotOpenedYet = 11,
        TuneFileSaveFailed = 12,
        TuneFileOpenFailed = 13,
        TuneComparisonFileOpenFailed = 14,
        /// <summary>
        /// Codes 21 to 24 cover log files.
        /// </summary>
        LogFileExportError = 21,
        LogFileSaveError = 22,
        OpenLogFileIOError = 23,
        OpenLogFileException = 24,
        /// <summary>
        /// Codes 31 and 32 cover layouts.
        /// </summary>
        SaveLayoutError = 31,
        OpenLayoutError = 32,
        /// <summary>
        /// From 1000 upward the codes concern the ECU: first the connection in 1000 to 1011, then
        /// characteristics, bootloader and programming.
        /// </summary>
        NotConnectedToEcu = 1000,
        AlreadyConnectedToEcu = 1001,
        FailedConnectingToEcu = 1010,
        IncorrectConnectionInfo = 1011,
        CharacteristicNotFound = 1100,
        /// <summary>
        /// Codes 1201 to 1211 cover unlock, bootloader and programming steps; 1209 and 1210 are
        /// unused.
        /// </summary>
        SeedKeyUnlockFail = 1201,
        EnterBootloaderFailed = 1202,
        ExitBootloaderFailed = 1203,
        ProgramStartFailed = 1204,
        ProgramFormatFailed = 1205,
        ProgramClearFailed = 1206,
        ProgramPrepareFailed = 1207,
        GenericErrorDuringEnterBootloader = 1208,
        EcuProgramFailed = 1211,
        /// <summary>
        /// Codes 1300 and 1301 cover memory writes and reads.
        /// </summary>
        WriteMemoryFailed = 1300,
        ReadMemoryFailed = 1301,
        /// <summary>
        /// This is the only named code with no message entry, so GetMessage shows its name.
        /// </summary>
        StartCrankCamOffsetFailed = 1400,
        /// <summary>
        /// Codes 1501 to 1508 cover reading a file from ECU storage, and 1509 to 1516 cover writing
        /// one.
        /// </summary>
        FileTypeNotRecognized = 1501,
        FileNotFoundInStorage = 1502,
        AnotherFileIsCurrentlyRead = 1503,
        FailedReadTuneStart = 1504,
        FileMayBeCorrupt = 1505,
        FileReadProcessNotStarted = 1506,
        FileTypeDontMatch = 1507,
        FailedReadingOfTheFile = 1508,
        FailedWriteTuneStart = 1509,
        NotEnoughSpaceForNewFile = 1510,
        TooManyOpenFilesCantGetFreeBlockAddress = 1511,
        FailedWritingOfTheFile = 1512,
        FileSizeTooBigToWrite = 1513,
        DataSizeDoesntMatchMessageSize = 1514,
        IncorrectStartWriteOfFile = 1515,
        NoTuneFileOnEcu = 1516,
    }
}
