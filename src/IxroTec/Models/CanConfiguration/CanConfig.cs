/*
 * Holds a set of CAN instances and turns them into a flat byte image in one of two layouts, a 16K
 * one and a 32K one. ToFlash picks the layout from a feature check on the current tune. Each
 * writer does two passes. The first counts messages, measurements and inputs so the array can be
 * sized exactly. The second walks every CAN in list order and writes its header, then its
 * SENDKTYPE, KTYPE and LambdaModule messages (and, in the 32K layout, Turbolamik and
 * TRANSMISSION_6L80 entries), each message followed by its records. Both passes look up
 * measurements in the tune returned by MainWindow2.GetTune(), so they must agree on which ones are
 * written.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using App.Charting;
using IxroTec.Models.CanConfiguration.Enums;
using DataType = IxroTec.Models.CanConfiguration.Enums.LambdaInputType;
using ValidationResult = FluentValidation.Results.ValidationResult;
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;

namespace IxroTec.Models.CanConfiguration;

public sealed class CanConfig : INotifyPropertyChanged
{
    /// <summary>
    /// For the file readers: the stored instances are set afterwards.
    /// </summary>
    public CanConfig()
        : this(false)
    {
    }

    /// <summary>
    /// With true, Cans starts with two instances built from 1 and 2. With false it stays null, and
    /// GetValidInstances, or a writer given a null list, throws on that null, so Cans must be set
    /// before either is called.
    /// </summary>
    public CanConfig(bool initializeDefaults = false)
    {
        if (initializeDefaults)
        {
            Cans = new ObservableCollection<CanConfigInstance>()
            {
                new(1),
                new(2)
            };
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string propertyName)
    {
        // The handler is copied to a local first, so an unsubscribe between the null check and the
        // call cannot leave the call with a null delegate.
        PropertyChangedEventHandler? handler = PropertyChanged;
        if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
    }
    public ObservableCollection<CanConfigInstance> Cans { get; set; }

    public string Name { get; set; }

    public int BufferLength { get; set; }
    /// <summary>
    /// Neither the XML nor the JSON serializer reads or writes this flag, so a freshly read config
    /// starts at the initializer's false.
    /// </summary>
    [XmlIgnore]
    [JsonIgnore]
    public bool HasChanges { get; set; } = false;

    /// <summary>
    /// Builds the full filtered list, so every instance is validated even when the first one
    /// passes.
    /// </summary>
    public bool HasValidInstances() => GetValidInstances().Any();

    public List<CanConfigInstance> GetValidInstances()
    {
        CanConfigInstance can;
        List<CanConfigInstance> validCans = new List<CanConfigInstance>();
        foreach (var c in Cans)
        {
            can = c;
            // A new validator is built for each instance; only IsValid is used, and the failure
            // details are dropped.
            var results = new CanConfigValidator.CanConfigInstanceValidator(true).Validate(can);
            if (!results.IsValid) continue;
            validCans.Add(can);
        }
        return validCans;
    }

    /// <summary>
    /// A null list passes through unchanged, and each writer then falls back to GetValidInstances.
    /// Callers must handle a null result, which both writers return when there is nothing to write.
    /// </summary>
    public byte[] ToFlash(List<CanConfigInstance> cans)
    {
        // A unit with the 32 kB CAN feature gets the 32K layout; any other unit the 16K layout.
        if (EcuAccessChecker.CheckFeature(MainWindow2.GetTune().GetAdditionalFeatures(MainWindow2.GetTune().GetAdditionalFeaturesKey(false)), "Flash32kbCanFeature"))
        {
            return ToBytes32K(cans);
        }
        else
        {
            return ToBytes16K(cans);
        }
    }

    /// <summary>
    /// Writes CAN Config to be written on the eldevo
    /// </summary>
    private byte[] ToBytes16K(List<CanConfigInstance> cans = null)
    {
        // When no list is given, the validated instances are used. An empty result yields null
        // rather than an empty array. In this layout every message of the three types is written,
        // whether or not it is enabled.
        cans ??= GetValidInstances();

        if (cans == null || !Enumerable.Any(cans))
        {
            return null;
        }

        // Write cursor shared by all loops below. It ends at the array length only if the sizing
        // and the loops agree byte for byte.
        int byteCount = 0;

        var canCount = Enumerable.Count(cans);

        // These lists gather the messages of all CANs and are used only for sizing. The loop below
        // filters each CAN again with the same conditions, so the two passes match.
        var sendKtypes = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.SENDKTYPE).ToList();
        var kTypes = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.KTYPE).ToList();
        var lambda = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.LambdaModule).ToList();
        var sendKtypeCount = sendKtypes.Count;
        var kTypeCount = kTypes.Count;
        var lambdaMessageCount = lambda.Count;

        // SENDKTYPE measurements are counted through GetMeasurements, which drops names the tune
        // cannot resolve; the writing loop uses the same filter. KTYPE measurements and lambda
        // inputs are counted and written unfiltered.
        var sendKtypeMeasurementsCount = GetMeasurements(sendKtypes).Count;
        var kTypeMeasurementsCount = kTypes.SelectMany(x => x.Measurements).Count();
        var lambdaInputCount = lambda.SelectMany(x => x.LambdaInputs).Count();

        // && binds tighter than ||, so null comes back when there are no messages of any of the
        // three types, or when messages exist but carry no measurements or inputs at all.
        if (sendKtypeCount == 0 && kTypeCount == 0 && lambdaMessageCount == 0
            || kTypeMeasurementsCount == 0 && sendKtypeMeasurementsCount == 0 && lambdaInputCount == 0)
        {
            return null;
        }

        // Sizes: 8 bytes per CAN header, 8 per message header, 36 per SENDKTYPE measurement and 24
        // per KTYPE measurement or lambda input. For example, 2 CANs, one SENDKTYPE with 3
        // resolvable measurements and one KTYPE with 2 give 16 + 16 + 108 + 48 = 188 bytes.
        int bytesPerCan = 8;
        var canIdentifierBytes = canCount * bytesPerCan;
        var sendKtypeBytes = ((sendKtypeCount + kTypeCount + lambdaMessageCount) * (8));
        var headerBytes = sendKtypeMeasurementsCount * 36;
        var measurementBytes = (kTypeMeasurementsCount + lambdaInputCount) * 24;

        // A new byte array starts as all zeros, so the explicit zero writes below only advance the
        // cursor. If any record's written length changes, the matching size constant above must
        // change too, or writes run past the end or leave unused trailing bytes.
        var byteArray = new byte[canIdentifierBytes + sendKtypeBytes + headerBytes + measurementBytes];

        // KTYPE records store their name's position in this key list. A name that is missing gives
        // IndexOf -1, which the byte cast writes as 255.
        var measurementNames = MainWindow2.GetTune().GetNameMap().Keys.ToList();

        foreach (var can in cans)
        {
            var localSendK = can.CanMessages.Where(x => x.MessageType == MessageType.SENDKTYPE).ToList();
            var localK = can.CanMessages.Where(x => x.MessageType == MessageType.KTYPE).ToList();
            var localLambda = can.CanMessages.Where(x => x.MessageType == MessageType.LambdaModule).ToList();

            var localSendKCount = localSendK.Count;
            var localKCount = localK.Count;
            var localLambdaCount = localLambda.Count;

            // CAN header: fixed bytes 19 and 4, the selected bit rate's index in BitRates, the ID,
            // the SENDKTYPE count, the KTYPE plus LambdaModule count, the termination flag and one
            // pad byte. Each byte cast keeps only the low eight bits, so counts above 255 wrap and
            // an index of -1 becomes 255.
            byteArray[byteCount++] = 19;
            byteArray[byteCount++] = 4;
            byteArray[byteCount++] = (byte)can.BitRates.IndexOf(can.SelectedBitRate);
            byteArray[byteCount++] = (byte)can.ID;
            byteArray[byteCount++] = (byte)localSendKCount;
            byteArray[byteCount++] = (byte)(localKCount + localLambdaCount);
            byteArray[byteCount++] = (byte)(can.IsCanTerminationEnabled ? 1 : 0);

            byteArray[byteCount++] = 0;

            foreach (var sendKType in localSendK)
            {
                var sendKMeasurements = GetMeasurements(sendKType);
                // The ID text is read as hex with a 0x prefix, so "18FF0A01" becomes 0x18FF0A01.
                // Text that is not valid hex, or too large for 32 bits, throws instead of being
                // skipped.
                var identifier = Convert.ToUInt32("0x" + sendKType.ID, 16);

                // The identifier is written most significant byte first: 0x18FF0A01 becomes 18 FF
                // 0A 01.
                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)sendKMeasurements.Count;
                // This layout puts the frequency index before the length index; the 32K layout
                // swaps them.
                byteArray[byteCount++] = (byte)sendKType.Frequencies.IndexOf(sendKType.Frequency);
                byteArray[byteCount++] = (byte)sendKType.Lengths.IndexOf(sendKType.Length);

                byteArray[byteCount++] = 0;

                foreach (var measurement in sendKMeasurements)
                {
                    // The lookup cannot return null here, because GetMeasurements kept only
                    // measurements the tune resolves.
                    var commsMeasurement = MainWindow2.GetTune().GetMeasurement(measurement.MeasurementName);
                    var nameIndex = FrequencyLookup.GetIndex(commsMeasurement.MeasurementName);
                    // The factor is the metric converter's Numerator divided by Denominator, or 1
                    // when there is no denominator; for example 1 over 10 gives 0.1. The offset is
                    // the converter's Conversion, or 0.
                    var factor = (float)(commsMeasurement.Converter?.Metric?.Denominator != null
                        ? commsMeasurement.Converter.Metric.Numerator /
                          (float)commsMeasurement.Converter.Metric.Denominator
                        : 1);
                    var offset = (float)(commsMeasurement.Converter?.Metric?.Conversion ?? 0);

                    var f = BitConverter.GetBytes(factor);
                    var o = BitConverter.GetBytes(offset);
                    var mG = BitConverter.GetBytes((float)measurement.Gain);
                    var mO = BitConverter.GetBytes((float)measurement.Offset);
                    var mMi = BitConverter.GetBytes((float)measurement.Min);
                    var mMa = BitConverter.GetBytes((float)measurement.Max);
                    // BitConverter returns the machine's byte order, so reversing on little-endian
                    // hosts makes every float big-endian on any host; 1.0f is written as 3F 80 00
                    // 00.
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(f);
                        Array.Reverse(o);
                        Array.Reverse(mG);
                        Array.Reverse(mO);
                        Array.Reverse(mMi);
                        Array.Reverse(mMa);
                    }

                    // 36-byte SENDKTYPE record: CRC hash (4), factor (4), offset (4), name index
                    // (1), gain, offset, min and max (16), start position, width, byte order and
                    // type (4), then three pad bytes.
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 24));
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 16));
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 8));
                    byteArray[byteCount++] = ((byte)commsMeasurement.CrcHash);
                    byteArray[byteCount++] = f[0];
                    byteArray[byteCount++] = f[1];
                    byteArray[byteCount++] = f[2];
                    byteArray[byteCount++] = f[3];
                    byteArray[byteCount++] = o[0];
                    byteArray[byteCount++] = o[1];
                    byteArray[byteCount++] = o[2];
                    byteArray[byteCount++] = o[3];
                    byteArray[byteCount++] = (byte)nameIndex;
                    byteArray[byteCount++] = mG[0];
                    byteArray[byteCount++] = mG[1];
                    byteArray[byteCount++] = mG[2];
                    byteArray[byteCount++] = mG[3];
                    byteArray[byteCount++] = mO[0];
                    byteArray[byteCount++] = mO[1];
                    byteArray[byteCount++] = mO[2];
                    byteArray[byteCount++] = mO[3];
                    byteArray[byteCount++] = mMi[0];
                    byteArray[byteCount++] = mMi[1];
                    byteArray[byteCount++] = mMi[2];
                    byteArray[byteCount++] = mMi[3];
                    byteArray[byteCount++] = mMa[0];
                    byteArray[byteCount++] = mMa[1];
                    byteArray[byteCount++] = mMa[2];
                    byteArray[byteCount++] = mMa[3];
                    byteArray[byteCount++] = (byte)measurement.StartPosition;
                    byteArray[byteCount++] = (byte)measurement.Width;
                    byteArray[byteCount++] = (byte)measurement.ByteOrder;
                    byteArray[byteCount++] = (byte)measurement.Type;

                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                }

            }

            // A KTYPE header has the same 8-byte shape as a SENDKTYPE header. Its 24-byte records
            // have no CRC or converter values: four floats, four field bytes, the name index and
            // three pad bytes.
            foreach (var k in localK)
            {
                var identifier = Convert.ToUInt32("0x" + k.ID, 16);

                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)k.Measurements.Count;
                byteArray[byteCount++] = (byte)k.Frequencies.IndexOf(k.Frequency);
                byteArray[byteCount++] = (byte)k.Lengths.IndexOf(k.Length);

                byteArray[byteCount++] = 0;

                foreach (var kMeasurement in k.Measurements)
                {
                    var mG = BitConverter.GetBytes((float)kMeasurement.Gain);
                    var mO = BitConverter.GetBytes((float)kMeasurement.Offset);
                    var mMi = BitConverter.GetBytes((float)kMeasurement.Min);
                    var mMa = BitConverter.GetBytes((float)kMeasurement.Max);
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(mG);
                        Array.Reverse(mO);
                        Array.Reverse(mMi);
                        Array.Reverse(mMa);
                    }

                    byteArray[byteCount++] = mG[0];
                    byteArray[byteCount++] = mG[1];
                    byteArray[byteCount++] = mG[2];
                    byteArray[byteCount++] = mG[3];
                    byteArray[byteCount++] = mO[0];
                    byteArray[byteCount++] = mO[1];
                    byteArray[byteCount++] = mO[2];
                    byteArray[byteCount++] = mO[3];
                    byteArray[byteCount++] = mMi[0];
                    byteArray[byteCount++] = mMi[1];
                    byteArray[byteCount++] = mMi[2];
                    byteArray[byteCount++] = mMi[3];
                    byteArray[byteCount++] = mMa[0];
                    byteArray[byteCount++] = mMa[1];
                    byteArray[byteCount++] = mMa[2];
                    byteArray[byteCount++] = mMa[3];
                    byteArray[byteCount++] = (byte)kMeasurement.StartPosition;
                    byteArray[byteCount++] = (byte)kMeasurement.Width;
                    byteArray[byteCount++] = (byte)kMeasurement.ByteOrder;
                    byteArray[byteCount++] = (byte)kMeasurement.Type;
                    byteArray[byteCount++] = (byte)measurementNames.IndexOf(kMeasurement.Name);

                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                }
            }

            // A LambdaModule header holds the identifier, the input count and three zero bytes,
            // since it has no frequency or length.
            foreach (var lambdaModule in localLambda)
            {
                var identifier = Convert.ToUInt32("0x" + lambdaModule.ID, 16);

                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)lambdaModule.LambdaInputs.Count;
                byteArray[byteCount++] = 0;
                byteArray[byteCount++] = 0;
                byteArray[byteCount++] = 0;

                foreach (var input in lambdaModule.LambdaInputs)
                {
                    // Only mVoltage inputs named O2_2 or WIDEBAND_2 get a nonzero handler (28 or
                    // 29); every other input gets 0. Each 24-byte record is 20 zero bytes, the
                    // handler byte and three zero bytes.
                    var selectedHandler = 0;
                    if (input.Name == "O2_2" && input.Type == DataType.mVoltage)
                    {
                        selectedHandler = 28;
                    }
                    else if (input.Name == "WIDEBAND_2" && input.Type == DataType.mVoltage)
                    {
                        selectedHandler = 29;
                    }

                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = (byte)selectedHandler;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                }
            }
        }

        return byteArray;
    }
    private byte[] ToBytes32K(List<CanConfigInstance> cans = null)
    {
        // Same fallback and null rules as the 16K writer. This layout differs in several ways:
        // only enabled messages count, headers are 12 bytes, records are wider, and each CAN also
        // gets generic entries.
        cans ??= GetValidInstances();

        if (cans == null || !Enumerable.Any(cans))
        {
            return null;
        }

        int byteCount = 0;

        var canCount = Enumerable.Count(cans);

        int genericListMessageCount = 0;
        foreach (var c in cans)
        {
            // DistinctBy counts each generic type at most once per CAN. A CAN with two enabled
            // Turbolamik messages and one enabled TRANSMISSION_6L80 adds 2, and so gets two
            // 10-byte entries.
            genericListMessageCount += c.CanMessages.Where(x => (x.MessageType == MessageType.Turbolamik || x.MessageType == MessageType.TRANSMISSION_6L80) && x.IsEnabled).DistinctBy(x => x.MessageType).Count();
        }

        // Only enabled messages are written below, so only they are counted.
        var sendKtypes = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.SENDKTYPE && x.IsEnabled).ToList();
        var ktypes = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.KTYPE && x.IsEnabled).ToList();
        var lambda = cans.SelectMany(x => x.CanMessages).Where(x => x.MessageType == MessageType.LambdaModule && x.IsEnabled).ToList();

        var sendKtypeCount2 = sendKtypes.Count;
        var kTypeCount2 = ktypes.Count;

        var sendKtypeMeasurementsCount = GetMeasurements(sendKtypes).Count;
        var kTypeMeasurementsCount = ktypes.SelectMany(x => x.Measurements).Count();
        var lambdaInputCount = lambda.SelectMany(x => x.LambdaInputs).Count();

        // Null unless some message or generic entry exists, and unless some measurement, lambda
        // input or generic entry exists. A CAN holding only generic entries still produces an
        // image.
        if (sendKtypeCount2 == 0 && kTypeCount2 == 0 && lambda.Count == 0 && genericListMessageCount == 0 || kTypeMeasurementsCount == 0 && sendKtypeMeasurementsCount == 0 && lambdaInputCount == 0 && genericListMessageCount == 0)
        {
            return null;
        }

        // Sizes: 12 bytes per CAN and per message header, 58 per SENDKTYPE measurement, 44 per
        // KTYPE measurement or lambda input, and 10 per generic entry. The earlier example (2
        // CANs, 3 and 2 measurements) plus one Turbolamik gives 24 + 24 + 174 + 88 + 10 = 320.
        int bytesPerCan = 12;
        var canIdentifierBytes = canCount * bytesPerCan;
        var sendKtypeBytes = ((sendKtypeCount2 + kTypeCount2 + lambda.Count) * 12);
        var headerBytes = sendKtypeMeasurementsCount * (58);
        var measurementBytes = (kTypeMeasurementsCount + lambdaInputCount) * 44;
        var genericListMessageBytes = (genericListMessageCount) * 10;

        var byteArray = new byte[canIdentifierBytes + sendKtypeBytes + headerBytes + measurementBytes + genericListMessageBytes]; ;

        var measurementNames = MainWindow2.GetTune().GetNameMap().Keys.ToList();

        foreach (var can in cans)
        {
            var localSendK =
                can.CanMessages.Where(x => x.MessageType == MessageType.SENDKTYPE && x.IsEnabled).ToList();

            var localK =
                can.CanMessages.Where(x => x.MessageType == MessageType.KTYPE && x.IsEnabled).ToList();

            var localLambda = can.CanMessages.Where(x => x.MessageType == MessageType.LambdaModule && x.IsEnabled).ToList();

            // DistinctBy keeps the first occurrence, so generic entries are written in the order
            // their types first appear in CanMessages.
            var localGenerics = can.CanMessages.Where(x => (x.MessageType == MessageType.Turbolamik || x.MessageType == MessageType.TRANSMISSION_6L80) && x.IsEnabled).DistinctBy(x => x.MessageType).Select(x => x.MessageType).ToList();

            var localSendKCount = localSendK.Count;
            var localKCount = localK.Count;
            var localLambdaCount = localLambda.Count;
            var localGenericsCount = localGenerics.Count;

            // CAN header: fixed 19 and 5, the bit rate index, the ID, the SENDKTYPE count, the
            // KTYPE plus LambdaModule count, the generic count, the termination flag and four zero
            // bytes.
            byteArray[byteCount++] = 19;
            byteArray[byteCount++] = 5;
            byteArray[byteCount++] = (byte)can.BitRates.IndexOf(can.SelectedBitRate);
            byteArray[byteCount++] = (byte)can.ID;
            byteArray[byteCount++] = (byte)localSendKCount;
            byteArray[byteCount++] = (byte)(localKCount + localLambdaCount);
            byteArray[byteCount++] = (byte)localGenericsCount;
            byteArray[byteCount++] = (byte)(can.IsCanTerminationEnabled ? 1 : 0);
            byteCount = NumberOfNulls(byteArray, byteCount, 4);

            foreach (var sendKType in localSendK)
            {
                var sendKMeasurements = GetMeasurements(sendKType);

                var identifier = Convert.ToUInt32("0x" + sendKType.ID, 16);

                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)sendKMeasurements.Count;
                // This layout writes the length index before the frequency index.
                byteArray[byteCount++] = (byte)sendKType.Lengths.IndexOf(sendKType.Length);
                byteArray[byteCount++] = (byte)sendKType.Frequencies.IndexOf(sendKType.Frequency);

                byteCount = NumberOfNulls(byteArray, byteCount, 5);

                foreach (var measurement in sendKMeasurements)
                {
                    var commsMeasurement = MainWindow2.GetTune().GetMeasurement(measurement.MeasurementName);
                    double offset = 0;
                    double factor = 1;
                    // A second factor and offset are derived only when the measurement names a
                    // unit that differs, ignoring case, from the tune's unit. Converting 0 gives
                    // the offset, and converting 1 minus that gives the slope. If Convert mapped 0
                    // to 32 and 1 to 33.8, the offset would be 32 and the factor 1.8. Otherwise
                    // they stay 1 and 0.
                    if (!string.IsNullOrWhiteSpace(measurement.Unit) && !string.Equals(measurement.Unit, commsMeasurement.Unit, StringComparison.CurrentCultureIgnoreCase))
                    {
                        offset = UnitConverter.Convert(0, commsMeasurement.Unit, measurement.Unit);
                        factor = UnitConverter.Convert(1, commsMeasurement.Unit, measurement.Unit) - offset;
                    }

                    var nameIndex = FrequencyLookup.GetIndex(commsMeasurement.MeasurementName);
                    float factor2 = (float)(commsMeasurement.Converter?.Metric?.Denominator != null
                        ? commsMeasurement.Converter.Metric.Numerator /
                          (float)commsMeasurement.Converter.Metric.Denominator
                        : 1);
                    float offset2 = (float)(commsMeasurement.Converter?.Metric?.Conversion ?? 0);
                    var f2 = BitConverter.GetBytes(factor2);
                    var o2 = BitConverter.GetBytes(offset2);
                    var mG = BitConverter.GetBytes((float)measurement.Gain);
                    var mO = BitConverter.GetBytes((float)measurement.Offset);
                    var mMi = BitConverter.GetBytes((float)measurement.Min);
                    var mMa = BitConverter.GetBytes((float)measurement.Max);
                    var cF = BitConverter.GetBytes((float)factor);
                    var cO = BitConverter.GetBytes((float)offset);
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(f2);
                        Array.Reverse(o2);
                        Array.Reverse(mG);
                        Array.Reverse(mO);
                        Array.Reverse(mMi);
                        Array.Reverse(mMa);
                        Array.Reverse(cF);
                        Array.Reverse(cO);
                    }

                    // The record opens with 14 zero bytes: seven written here and seven by
                    // NumberOfNulls.
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteCount = NumberOfNulls(byteArray, byteCount, 7);
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 24));
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 16));
                    byteArray[byteCount++] = ((byte)(commsMeasurement.CrcHash >> 8));
                    byteArray[byteCount++] = ((byte)commsMeasurement.CrcHash);
                    byteArray[byteCount++] = f2[0];
                    byteArray[byteCount++] = f2[1];
                    byteArray[byteCount++] = f2[2];
                    byteArray[byteCount++] = f2[3];
                    byteArray[byteCount++] = o2[0];
                    byteArray[byteCount++] = o2[1];
                    byteArray[byteCount++] = o2[2];
                    byteArray[byteCount++] = o2[3];
                    byteArray[byteCount++] = (byte)nameIndex;
                    byteArray[byteCount++] = mG[0];
                    byteArray[byteCount++] = mG[1];
                    byteArray[byteCount++] = mG[2];
                    byteArray[byteCount++] = mG[3];
                    byteArray[byteCount++] = mO[0];
                    byteArray[byteCount++] = mO[1];
                    byteArray[byteCount++] = mO[2];
                    byteArray[byteCount++] = mO[3];
                    byteArray[byteCount++] = mMi[0];
                    byteArray[byteCount++] = mMi[1];
                    byteArray[byteCount++] = mMi[2];
                    byteArray[byteCount++] = mMi[3];
                    byteArray[byteCount++] = mMa[0];
                    byteArray[byteCount++] = mMa[1];
                    byteArray[byteCount++] = mMa[2];
                    byteArray[byteCount++] = mMa[3];
                    byteArray[byteCount++] = (byte)measurement.StartPosition;
                    byteArray[byteCount++] = (byte)measurement.Width;
                    byteArray[byteCount++] = (byte)measurement.ByteOrder;
                    byteArray[byteCount++] = (byte)measurement.Type;
                    // The unit factor and offset come after the four field bytes; three pad bytes
                    // then close the record at 58 bytes (14 + 4 + 8 + 1 + 16 + 4 + 8 + 3).
                    byteArray[byteCount++] = cF[0];
                    byteArray[byteCount++] = cF[1];
                    byteArray[byteCount++] = cF[2];
                    byteArray[byteCount++] = cF[3];
                    byteArray[byteCount++] = cO[0];
                    byteArray[byteCount++] = cO[1];
                    byteArray[byteCount++] = cO[2];
                    byteArray[byteCount++] = cO[3];

                    byteCount = NumberOfNulls(byteArray, byteCount, 3);
                }
            }

            // A KTYPE header here has no frequency byte: identifier, measurement count and length
            // index, then six zero bytes, for 12 in all.
            foreach (var k in localK)
            {
                var identifier = Convert.ToUInt32("0x" + k.ID, 16);

                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)k.Measurements.Count;
                byteArray[byteCount++] = (byte)k.Lengths.IndexOf(k.Length);

                byteCount = NumberOfNulls(byteArray, byteCount, 6);

                foreach (var kMeasurement in k.Measurements)
                {
                    var mG = BitConverter.GetBytes((float)kMeasurement.Gain);
                    var mO = BitConverter.GetBytes((float)kMeasurement.Offset);
                    var mMi = BitConverter.GetBytes((float)kMeasurement.Min);
                    var mMa = BitConverter.GetBytes((float)kMeasurement.Max);
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(mG);
                        Array.Reverse(mO);
                        Array.Reverse(mMi);
                        Array.Reverse(mMa);
                    }

                    // 44-byte record: 14 zero bytes, four floats, four field bytes, the name index
                    // and nine pad bytes.
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteCount = NumberOfNulls(byteArray, byteCount, 7);
                    byteArray[byteCount++] = mG[0];
                    byteArray[byteCount++] = mG[1];
                    byteArray[byteCount++] = mG[2];
                    byteArray[byteCount++] = mG[3];
                    byteArray[byteCount++] = mO[0];
                    byteArray[byteCount++] = mO[1];
                    byteArray[byteCount++] = mO[2];
                    byteArray[byteCount++] = mO[3];
                    byteArray[byteCount++] = mMi[0];
                    byteArray[byteCount++] = mMi[1];
                    byteArray[byteCount++] = mMi[2];
                    byteArray[byteCount++] = mMi[3];
                    byteArray[byteCount++] = mMa[0];
                    byteArray[byteCount++] = mMa[1];
                    byteArray[byteCount++] = mMa[2];
                    byteArray[byteCount++] = mMa[3];
                    byteArray[byteCount++] = (byte)kMeasurement.StartPosition;
                    byteArray[byteCount++] = (byte)kMeasurement.Width;
                    byteArray[byteCount++] = (byte)kMeasurement.ByteOrder;
                    byteArray[byteCount++] = (byte)kMeasurement.Type;
                    byteArray[byteCount++] = (byte)measurementNames.IndexOf(kMeasurement.Name);

                    byteCount = NumberOfNulls(byteArray, byteCount, 9);
                }
            }

            // Identifier, input count, one zero byte and six more zeros make the 12-byte header.
            foreach (var lambdaModule in localLambda)
            {
                var identifier = Convert.ToUInt32("0x" + lambdaModule.ID, 16);

                byteArray[byteCount++] = (byte)(identifier >> 24);
                byteArray[byteCount++] = (byte)(identifier >> 16);
                byteArray[byteCount++] = (byte)(identifier >> 8);
                byteArray[byteCount++] = (byte)identifier;
                byteArray[byteCount++] = (byte)lambdaModule.LambdaInputs.Count;
                byteArray[byteCount++] = 0;
                byteCount = NumberOfNulls(byteArray, byteCount, 6);
                foreach (var input in lambdaModule.LambdaInputs)
                {
                    var selectedHandler = 0;
                    if (input.Name == "O2_2" && input.Type == DataType.mVoltage)
                    {
                        selectedHandler = 28;
                    }
                    else if (input.Name == "WIDEBAND_2" && input.Type == DataType.mVoltage)
                    {
                        selectedHandler = 29;
                    }

                    // 44-byte record: 14 zero bytes, 20 more zero bytes, the handler byte and nine
                    // pad bytes.
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteCount = NumberOfNulls(byteArray, byteCount, 7);

                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = 0;
                    byteArray[byteCount++] = (byte)selectedHandler;
                    byteCount = NumberOfNulls(byteArray, byteCount, 9);
                }
            }

            // Each generic entry is a type byte, 1 for Turbolamik and 2 for TRANSMISSION_6L80,
            // followed by nine zeros, giving the 10 bytes sized above.
            foreach (var genericMessage in localGenerics)
            {
                switch (genericMessage)
                {
                    case MessageType.Turbolamik:
                        {
                            byteArray[byteCount++] = 1;
                            byteCount = NumberOfNulls(byteArray, byteCount, 9);
                            break;
                        }
                    case MessageType.TRANSMISSION_6L80:
                        {
                            byteArray[byteCount++] = 2;
                            byteCount = NumberOfNulls(byteArray, byteCount, 9);
                            break;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }
        }

        return byteArray;
    }
    /// <summary>
    /// Writes the given number of zero bytes from the cursor and returns the advanced cursor.
    /// Callers must assign the result back, or the next write overwrites the padding.
    /// </summary>
    private int NumberOfNulls(byte[] byteArray, int byteCount, int numberOfNulls)
    {
        for (int i = 0; i < numberOfNulls; i++)
        {
            byteArray[byteCount++] = 0;
        }
        return byteCount;
    }

    /// <summary>
    /// Flattens the measurements of all the given messages, keeping only those the tune resolves by
    /// name. It is used only for sizing, and it applies the same filter as the single-message
    /// overload so the counts match what is written.
    /// </summary>
    private List<CanConfigMeasurement> GetMeasurements(List<CanMessage> canMessages)
    {
        List<CanConfigMeasurement> measurements = new();
        foreach (var message in canMessages)
        {
            foreach (var measurement in message.Measurements)
            {
                var x = MainWindow2.GetTune().GetMeasurement(measurement.MeasurementName);
                if (x == null) continue;
                measurements.Add(measurement);
            }
        }

        return measurements;
    }

    /// <summary>
    /// Filters one message's measurements to those the tune resolves. The writers loop over this
    /// list, so every record written has a resolved tune measurement.
    /// </summary>
    private List<CanConfigMeasurement> GetMeasurements(CanMessage canMessage)
    {
        CanConfigMeasurement measurement;
        List<CanConfigMeasurement> measurements = new();
        foreach (var x in canMessage.Measurements)
        {
            measurement = x;
            var cM = MainWindow2.GetTune().GetMeasurement(measurement.MeasurementName);
            if (cM == null) continue;
            measurements.Add(measurement);
        }

        return measurements;
    }
}
