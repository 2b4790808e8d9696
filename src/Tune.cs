using System.Text.Json;

public sealed partial class Tune
{
    /// <summary>
    /// The path can be set only from inside Tune; outside code can only read it.
    /// </summary>
    public string TuneFilePath
    {
        get
        {
            return tuneFilePath;
        }
        private set
        {
            tuneFilePath = value;
        }
    }

    private readonly object syncRoot;

    private bool flag1;

    private bool flag2;

    private bool flag3;

    private System.Threading.Thread workerThread;

    private System.Threading.Timer primaryTimer;

    private System.Threading.Timer secondaryTimer;

    private System.Threading.Timer tertiaryTimer;

    private System.Collections.Concurrent.ConcurrentQueue<EcuRequest> requestQueue;

    private System.Collections.Generic.Dictionary<string, CharacteristicData> characteristicData;

    private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> keyValuePairs;

    private DataAdapter dataAdapter;

    private System.Collections.Generic.Dictionary<string, CharacteristicBase> primaryCharacteristics;

    private System.Collections.Generic.Dictionary<string, CharacteristicBase> secondaryCharacteristics;

    private System.Collections.Generic.Dictionary<string, double[]> valueArrays;

    private System.Collections.Generic.LinkedList<LabeledValue2> entries;

    private System.Collections.Generic.LinkedListNode<LabeledValue2> currentEntry;

    private System.Collections.Generic.LinkedListNode<LabeledValue2> lastEntry;

    private int counter;

    private bool flag4;

    private bool flag5;

    private bool flag6;

    private bool flag7;

    private bool flag8;

    private bool flag9;

    public Tune.DataHandler DataCallback;

    public Tune.ActiveChangedHandler ActiveChangedCallback;

    public Tune.ReadyChangedHandler ReadyChangedCallback;

    private IRecord primaryRecord;

    private IRecord secondaryRecord;

    private System.Collections.Generic.HashSet<string> nameSet;

    private string lastPath;

    private string tuneFilePath;

    private bool flag10;

    public App.Charting.ChannelFlags Channels;

    private string label;

    public Tune.ConnectionState State;

    private bool flag11;

    private bool flag12;

    private bool flag13;

    private bool flag14;

    private IxroTec.Models.EcuLogging.EcuLogConfig ecuLogConfig;

    private System.Collections.Generic.Dictionary<string, string> settingsMap;

    public delegate void ActiveChangedHandler(bool value);

    public delegate void ReadyChangedHandler(bool value);

    public delegate void DataHandler(Tune.ConnectionState state);

    /// <summary>
    /// The states of the link to the control unit that ConnectionStateChanged reports.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        Connected = 1,
        Updating = 2,
        Error = 3,
        Recovery = 4,
        Faulted = 5
    }

    /// <summary>
    /// The file formats a tune is written in. Default is the tune file that Save writes (see
    /// LoadTuneFile).
    /// </summary>
    public enum TuneFileFormat
    {
        Default = 0
    }

    /// <summary>
    /// The tune's measurements by name (the file's Measurements).
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, MeasurementInfo> measurements = new System.Collections.Generic.Dictionary<string, MeasurementInfo>();

    /// <summary>
    /// The USB-CAN adapter link.
    /// </summary>
    public readonly RobustCanCommunication robustCanCommunication = new RobustCanCommunication();

    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Tune));

    private static readonly System.Text.Json.JsonSerializerOptions fileOptions = new System.Text.Json.JsonSerializerOptions
    {
        WriteIndented = true
    };

    /// <summary>
    /// Opens the tune file at path; an empty path gives an empty tune. A comparison tune (second
    /// argument) is only read and compared: it starts no request worker and never reaches the
    /// control unit. A file that can't be opened leaves the tune not loaded (IsLoaded).
    /// </summary>
    public Tune(string path, bool comparison, Tune.DataHandler dataCallback = null)
    {
        syncRoot = new object();
        requestQueue = new System.Collections.Concurrent.ConcurrentQueue<EcuRequest>();
        characteristicData = new System.Collections.Generic.Dictionary<string, CharacteristicData>();
        primaryCharacteristics = new System.Collections.Generic.Dictionary<string, CharacteristicBase>();
        secondaryCharacteristics = new System.Collections.Generic.Dictionary<string, CharacteristicBase>();
        valueArrays = new System.Collections.Generic.Dictionary<string, double[]>();
        entries = new System.Collections.Generic.LinkedList<LabeledValue2>();
        nameSet = new System.Collections.Generic.HashSet<string>();
        keyValuePairs = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        settingsMap = new System.Collections.Generic.Dictionary<string, string>();
        ecuLogConfig = new IxroTec.Models.EcuLogging.EcuLogConfig();
        State = ConnectionState.Disconnected;
        DataCallback = dataCallback;
        // flag3: a comparison tune.
        flag3 = comparison;
        tuneFilePath = string.Empty;
        if (!string.IsNullOrEmpty(path))
        {
            LoadTuneFile(path, true);
        }
        if (!comparison)
        {
            // flag9: the request worker runs.
            flag9 = true;
            workerThread = new System.Threading.Thread(ProcessRequests)
            {
                IsBackground = true,
                Name = "Tune requests"
            };
            workerThread.Start();
        }
    }

    /// <summary>
    /// Raised with the new state whenever the link to the control unit changes state.
    /// </summary>
    public event Tune.DataHandler ConnectionStateChanged
    {
        add
        {
            DataCallback += value;
        }
        remove
        {
            DataCallback -= value;
        }
    }

    /// <summary>
    /// Raised when the control unit starts or stops reporting trouble codes.
    /// </summary>
    public event Tune.ActiveChangedHandler DtcsPresenceChanged
    {
        add
        {
            ActiveChangedCallback += value;
        }
        remove
        {
            ActiveChangedCallback -= value;
        }
    }

    /// <summary>
    /// Raised when the tune's values changed from the control unit side (the tune was read), so
    /// views reload them.
    /// </summary>
    public event Tune.ReadyChangedHandler RefreshRequested
    {
        add
        {
            ReadyChangedCallback += value;
        }
        remove
        {
            ReadyChangedCallback -= value;
        }
    }

    /// <summary>
    /// The engine kind of the tune, from its channel flags.
    /// </summary>
    public EcuMode Variant
    {
        get
        {
            return (Channels & App.Charting.ChannelFlags.EV) != 0 ? EcuMode.EV : EcuMode.ICE;
        }
    }

    /// <summary>
    /// The channel flags (combustion or electric) that select which layout groups and stages
    /// apply to the tune.
    /// </summary>
    public App.Charting.ChannelFlags Language
    {
        get
        {
            return Channels;
        }
    }

    // ---- The tune file ----

    /// <summary>
    /// Reads the tune file at path (the Default format: a JSON document, see Save) and replaces
    /// this tune's content with it. resetUndo drops the undo list. Returns Success,
    /// TuneFileOpenFailed when the file can't be read, or FileTypeNotRecognized when it isn't a
    /// tune file.
    /// </summary>
    public EcuErrors.EcuError? LoadTuneFile(string path, bool resetUndo)
    {
        System.Text.Json.Nodes.JsonObject document;
        try
        {
            document = System.Text.Json.Nodes.JsonNode.Parse(System.IO.File.ReadAllText(path)) as System.Text.Json.Nodes.JsonObject;
        }
        catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException || ex is System.Text.Json.JsonException || ex is System.ArgumentException || ex is System.NotSupportedException)
        {
            log.Error(ex.Message, ex);
            return EcuErrors.EcuError.TuneFileOpenFailed;
        }
        if (document == null || (string)document["Format"] != TuneFileFormat.Default.ToString() || !(document["Characteristics"] is System.Text.Json.Nodes.JsonArray))
        {
            return EcuErrors.EcuError.FileTypeNotRecognized;
        }
        try
        {
            lock (syncRoot)
            {
                Read(document);
                // flag2: loaded from a tune file; flag1: changed since.
                flag2 = true;
                flag1 = false;
                flag10 = false;
                tuneFilePath = path;
                lastPath = path;
                if (resetUndo)
                {
                    entries.Clear();
                    currentEntry = null;
                }
                lastEntry = entries.Last;
            }
        }
        catch (System.Exception ex) when (ex is System.Text.Json.JsonException || ex is System.InvalidOperationException || ex is System.FormatException || ex is System.InvalidCastException || ex is System.NullReferenceException || ex is System.ArgumentException || ex is System.Collections.Generic.KeyNotFoundException)
        {
            log.Error(ex.Message, ex);
            // Part of the content may be the new file's: the tune no longer counts as loaded.
            flag2 = false;
            return EcuErrors.EcuError.FileTypeNotRecognized;
        }
        return EcuErrors.EcuError.Success;
    }

    /// <summary>
    /// Reads the tune from the control unit into a new tune file in folder (the main window's
    /// read tune): the control unit's values are taken into this tune (as Refresh does) and
    /// written to a file named after the tune and the time, while the tune keeps its own file.
    /// The outcome and the new file's path.
    /// </summary>
    public EcuResult LoadFile(string folder, bool autoRetry)
    {
        EcuErrors.EcuError error = Serve(new PendingAction(PendingAction.PendingActionKind.Refresh, null, autoRetry));
        if (error != EcuErrors.EcuError.Success)
        {
            return new EcuResult(error, folder);
        }
        string path;
        string ownPath;
        bool modified;
        System.Collections.Generic.LinkedListNode<LabeledValue2> savedEntry;
        lock (syncRoot)
        {
            path = System.IO.Path.Combine(folder, GetName() + "_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss", System.Globalization.CultureInfo.InvariantCulture) + System.IO.Path.GetExtension(tuneFilePath));
            ownPath = tuneFilePath;
            modified = flag1;
            savedEntry = lastEntry;
        }
        error = SaveAs(path);
        lock (syncRoot)
        {
            tuneFilePath = ownPath;
            lastPath = ownPath;
            flag1 = modified;
            lastEntry = savedEntry;
        }
        return new EcuResult(error, path);
    }

    private void Read(System.Text.Json.Nodes.JsonObject document)
    {
        keyValuePairs.Clear();
        if (document["Properties"] is System.Text.Json.Nodes.JsonObject properties)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode> property in properties)
            {
                keyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>(property.Key, property.Value?.ToString()));
            }
        }
        label = GetProperty("Name");
        Channels = GetProperty("Variant") == EcuMode.EV.ToString() ? App.Charting.ChannelFlags.EV : App.Charting.ChannelFlags.ICE;
        characteristicData.Clear();
        valueArrays.Clear();
        if (document["Axes"] is System.Text.Json.Nodes.JsonArray axes)
        {
            foreach (System.Text.Json.Nodes.JsonNode node in axes)
            {
                CharacteristicData axis = node.Deserialize<CharacteristicData>();
                double[] values = node["Values"].Deserialize<double[]>();
                axis.PointCount = values.Length;
                characteristicData[axis.Name] = axis;
                valueArrays[axis.Name] = values;
            }
        }
        primaryCharacteristics.Clear();
        secondaryCharacteristics.Clear();
        nameSet.Clear();
        foreach (System.Text.Json.Nodes.JsonNode node in (System.Text.Json.Nodes.JsonArray)document["Characteristics"])
        {
            Characteristic2 characteristic = node.Deserialize<Characteristic2>();
            characteristic.Axes = new System.Collections.Generic.List<CharacteristicData>();
            foreach (string axisName in characteristic.AxisNames)
            {
                characteristic.Axes.Add(characteristicData[axisName]);
            }
            characteristic.SetAxes(AxisValues(characteristic));
            characteristic.Value = ReadValue(node["Value"], characteristic);
            primaryCharacteristics[characteristic.Name] = characteristic;
            secondaryCharacteristics[characteristic.Name] = Clone(characteristic);
            if (characteristic.IsMarked)
            {
                nameSet.Add(characteristic.Name);
            }
        }
        measurements.Clear();
        if (document["Measurements"] is System.Text.Json.Nodes.JsonArray measured)
        {
            foreach (System.Text.Json.Nodes.JsonNode node in measured)
            {
                string name = (string)node["Name"];
                MeasurementInfo measurement = new MeasurementInfo(name)
                {
                    Address = (uint?)node["Address"] ?? 0,
                    Description = (string)node["Description"] ?? string.Empty,
                    GroupPath = (string)node["GroupPath"],
                    AccessLevel = (int?)node["AccessLevel"] ?? 0,
                    MinValue = (double?)node["Minimum"] ?? 0.0,
                    MaxValue = (double?)node["Maximum"] ?? 0.0,
                    Decimals = (int?)node["Decimals"] ?? 0
                };
                if (node["DataType"] != null)
                {
                    measurement.Format = System.Enum.Parse<A2LDataType>((string)node["DataType"]);
                    measurement.Conversion = new ConversionMethod { Factor = (double?)node["Factor"] ?? 1.0, Offset = (double?)node["Offset"] ?? 0.0, Unit = (string)node["Unit"] ?? string.Empty };
                }
                measurements[name] = measurement;
            }
        }
        settingsMap.Clear();
        if (document["WizardSelections"] is System.Text.Json.Nodes.JsonObject selections)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode> selection in selections)
            {
                settingsMap[selection.Key] = selection.Value?.ToString() ?? string.Empty;
            }
        }
        ecuLogConfig = document["EcuLogConfig"] != null ? document["EcuLogConfig"].Deserialize<IxroTec.Models.EcuLogging.EcuLogConfig>() : new IxroTec.Models.EcuLogging.EcuLogConfig();
        ReadConfigs(document);
    }

    /// <summary>
    /// Reads and writes the parts of the file that other parts of the program define (the CAN
    /// configuration).
    /// </summary>
    partial void ReadConfigs(System.Text.Json.Nodes.JsonObject document);

    partial void WriteConfigs(System.Text.Json.Nodes.JsonObject document);

    private static object ReadValue(System.Text.Json.Nodes.JsonNode node, CharacteristicBase characteristic)
    {
        switch (characteristic.AxisNames.Length)
        {
            case 0:
                return node.GetValue<double>();
            case 1:
                return node.Deserialize<double[]>();
            default:
                double[][] rows = node.Deserialize<double[][]>();
                double[,] map = new double[rows.Length, rows.Length == 0 ? 0 : rows[0].Length];
                for (int i = 0; i < rows.Length; i++)
                {
                    for (int j = 0; j < rows[i].Length; j++)
                    {
                        map[i, j] = rows[i][j];
                    }
                }
                return map;
        }
    }

    private static System.Text.Json.Nodes.JsonNode WriteValue(object value)
    {
        if (value is double[,] map)
        {
            System.Text.Json.Nodes.JsonArray rows = new System.Text.Json.Nodes.JsonArray();
            for (int i = 0; i < map.GetLength(0); i++)
            {
                System.Text.Json.Nodes.JsonArray row = new System.Text.Json.Nodes.JsonArray();
                for (int j = 0; j < map.GetLength(1); j++)
                {
                    row.Add(map[i, j]);
                }
                rows.Add(row);
            }
            return rows;
        }
        return System.Text.Json.JsonSerializer.SerializeToNode(value);
    }

    /// <summary>
    /// Writes the tune to its file. A tune that has no file yet (NeedsSaveAs) fails.
    /// </summary>
    public EcuErrors.EcuError Save()
    {
        if (string.IsNullOrEmpty(tuneFilePath))
        {
            return EcuErrors.EcuError.Fail;
        }
        return SaveAs(tuneFilePath);
    }

    /// <summary>
    /// Writes the tune to path in the Default format and makes path its file: a JSON document
    /// with Format ("Default"), Properties (name, version, variant, the control unit's address,
    /// port and bus), Axes (each axis's definition and Values), Characteristics (each
    /// characteristic's definition and Value: a number, an array for a curve, an array of rows
    /// for a map), WizardSelections, EcuLogConfig and CanConfig.
    /// </summary>
    public EcuErrors.EcuError SaveAs(string path)
    {
        try
        {
            string text;
            lock (syncRoot)
            {
                System.Text.Json.Nodes.JsonObject properties = new System.Text.Json.Nodes.JsonObject();
                foreach (System.Collections.Generic.KeyValuePair<string, string> property in keyValuePairs)
                {
                    properties[property.Key] = property.Value;
                }
                System.Text.Json.Nodes.JsonArray axes = new System.Text.Json.Nodes.JsonArray();
                foreach (CharacteristicData axis in characteristicData.Values)
                {
                    System.Text.Json.Nodes.JsonObject node = System.Text.Json.JsonSerializer.SerializeToNode(axis).AsObject();
                    node["Values"] = System.Text.Json.JsonSerializer.SerializeToNode(valueArrays[axis.Name]);
                    axes.Add(node);
                }
                System.Text.Json.Nodes.JsonArray characteristics = new System.Text.Json.Nodes.JsonArray();
                foreach (CharacteristicBase characteristic in primaryCharacteristics.Values)
                {
                    System.Text.Json.Nodes.JsonObject node = System.Text.Json.JsonSerializer.SerializeToNode((Characteristic2)characteristic).AsObject();
                    node["Value"] = WriteValue(characteristic.Value);
                    characteristics.Add(node);
                }
                System.Text.Json.Nodes.JsonArray measured = new System.Text.Json.Nodes.JsonArray();
                foreach (MeasurementInfo measurement in measurements.Values)
                {
                    System.Text.Json.Nodes.JsonObject node = new System.Text.Json.Nodes.JsonObject
                    {
                        ["Name"] = measurement.Name,
                        ["Description"] = measurement.Description,
                        ["GroupPath"] = measurement.GroupPath,
                        ["AccessLevel"] = measurement.AccessLevel,
                        ["Minimum"] = measurement.MinValue,
                        ["Maximum"] = measurement.MaxValue,
                        ["Decimals"] = measurement.Decimals
                    };
                    if (measurement.Conversion != null)
                    {
                        node["Address"] = measurement.Address;
                        node["DataType"] = measurement.Format.ToString();
                        node["Factor"] = measurement.Conversion.Factor;
                        node["Offset"] = measurement.Conversion.Offset;
                        node["Unit"] = measurement.Conversion.Unit;
                    }
                    measured.Add(node);
                }
                System.Text.Json.Nodes.JsonObject selections = new System.Text.Json.Nodes.JsonObject();
                foreach (System.Collections.Generic.KeyValuePair<string, string> selection in settingsMap)
                {
                    selections[selection.Key] = selection.Value;
                }
                System.Text.Json.Nodes.JsonObject document = new System.Text.Json.Nodes.JsonObject
                {
                    ["Format"] = TuneFileFormat.Default.ToString(),
                    ["Properties"] = properties,
                    ["Axes"] = axes,
                    ["Characteristics"] = characteristics,
                    ["Measurements"] = measured,
                    ["WizardSelections"] = selections,
                    ["EcuLogConfig"] = System.Text.Json.JsonSerializer.SerializeToNode(ecuLogConfig)
                };
                WriteConfigs(document);
                text = document.ToJsonString(fileOptions);
            }
            System.IO.File.WriteAllText(path, text);
            lock (syncRoot)
            {
                tuneFilePath = path;
                lastPath = path;
                flag1 = false;
                flag2 = true;
                lastEntry = entries.Last;
                // The saved file holds the CAN and stand-alone logging configurations too.
                if (canConfig != null)
                {
                    canConfig.HasChanges = false;
                }
                if (ecuLogConfig != null)
                {
                    ecuLogConfig.HasChanges = false;
                }
            }
            return EcuErrors.EcuError.Success;
        }
        catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException || ex is System.ArgumentException || ex is System.NotSupportedException)
        {
            log.Error(ex.Message, ex);
            return EcuErrors.EcuError.TuneFileSaveFailed;
        }
    }

    /// <summary>
    /// A property of the tune file (Properties), or null.
    /// </summary>
    public string GetProperty(string name)
    {
        foreach (System.Collections.Generic.KeyValuePair<string, string> property in keyValuePairs)
        {
            if (property.Key == name)
            {
                return property.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Whether the tune was loaded from a tune file (or saved to one).
    /// </summary>
    public bool IsLoaded()
    {
        return flag2;
    }

    /// <summary>
    /// Whether the tune changed since it was loaded or saved.
    /// </summary>
    public bool IsModified()
    {
        return flag1;
    }

    public bool HasUnsavedChanges()
    {
        return flag1;
    }

    public string GetName()
    {
        return string.IsNullOrEmpty(label) ? System.IO.Path.GetFileNameWithoutExtension(tuneFilePath) : label;
    }

    public string GetDisplayName()
    {
        return string.IsNullOrEmpty(tuneFilePath) ? GetName() : System.IO.Path.GetFileName(tuneFilePath);
    }

    /// <summary>
    /// The tune's version (Properties.Version), or null when it has none.
    /// </summary>
    public System.Version GetVersion(bool fromEcu)
    {
        System.Version version;
        return System.Version.TryParse(GetProperty("Version"), out version) ? version : null;
    }

    public string FormatVersion(System.Version version)
    {
        return version == null ? string.Empty : version.ToString();
    }

    // ---- Characteristics ----

    public CharacteristicBase GetParameter(string name)
    {
        CharacteristicBase characteristic;
        lock (syncRoot)
        {
            return name != null && primaryCharacteristics.TryGetValue(name, out characteristic) ? characteristic : null;
        }
    }

    /// <summary>
    /// The characteristic as it was loaded from the file, before this session's changes.
    /// </summary>
    public CharacteristicBase GetOriginalParameter(string name)
    {
        CharacteristicBase characteristic;
        lock (syncRoot)
        {
            return name != null && secondaryCharacteristics.TryGetValue(name, out characteristic) ? characteristic : null;
        }
    }

    public Characteristic2 GetCharacteristic(string name)
    {
        return (Characteristic2)GetParameter(name);
    }

    /// <summary>
    /// The characteristic of that name, or else of that display name; null when none.
    /// </summary>
    public Characteristic2 FindCharacteristic(string name)
    {
        Characteristic2 characteristic = GetCharacteristic(name);
        if (characteristic != null || string.IsNullOrEmpty(name))
        {
            return characteristic;
        }
        lock (syncRoot)
        {
            foreach (CharacteristicBase item in primaryCharacteristics.Values)
            {
                if (((Characteristic2)item).DisplayName == name)
                {
                    return (Characteristic2)item;
                }
            }
        }
        return null;
    }

    public System.Collections.Generic.Dictionary<string, Characteristic2> GetCharacteristics()
    {
        lock (syncRoot)
        {
            System.Collections.Generic.Dictionary<string, Characteristic2> characteristics = new System.Collections.Generic.Dictionary<string, Characteristic2>();
            foreach (System.Collections.Generic.KeyValuePair<string, CharacteristicBase> item in primaryCharacteristics)
            {
                characteristics[item.Key] = (Characteristic2)item.Value;
            }
            return characteristics;
        }
    }

    public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, CharacteristicBase>> GetCharacteristicEntries()
    {
        lock (syncRoot)
        {
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, CharacteristicBase>>(primaryCharacteristics);
        }
    }

    /// <summary>
    /// The axis definition of that name, or null.
    /// </summary>
    public CharacteristicData GetAxis(string name)
    {
        CharacteristicData axis;
        lock (syncRoot)
        {
            return name != null && characteristicData.TryGetValue(name, out axis) ? axis : null;
        }
    }

    /// <summary>
    /// The breakpoints of an axis (a copy), or null.
    /// </summary>
    public double[] GetAxisValues(string name)
    {
        double[] values;
        lock (syncRoot)
        {
            return name != null && valueArrays.TryGetValue(name, out values) ? (double[])values.Clone() : null;
        }
    }

    /// <summary>
    /// Sets the breakpoints of an axis (with undo, to the control unit while live tuning), through
    /// a characteristic on it; every characteristic on the axis sees them.
    /// </summary>
    public EcuErrors.EcuError SetAxis(string axisName, double[] values)
    {
        Characteristic2 owner = null;
        double[][] axes = null;
        lock (syncRoot)
        {
            foreach (CharacteristicBase item in primaryCharacteristics.Values)
            {
                int index = System.Array.IndexOf(item.AxisNames, axisName);
                if (index >= 0)
                {
                    owner = (Characteristic2)item;
                    axes = CloneAxes(owner.GetAxes());
                    axes[index] = (double[])values.Clone();
                    break;
                }
            }
        }
        if (owner == null)
        {
            return EcuErrors.EcuError.CharacteristicNotFound;
        }
        return SetCharacteristicValue(owner.Name, owner.Value, axes, true, true, false);
    }

    /// <summary>
    /// The names changed in this tune (marked in the browser).
    /// </summary>
    public System.Collections.Generic.HashSet<string> GetMarkedNames()
    {
        lock (syncRoot)
        {
            return new System.Collections.Generic.HashSet<string>(nameSet);
        }
    }

    public EcuErrors.EcuError SetCharacteristic(string name, object value, double[][] axes, bool recordUndo, bool writeToEcu, bool fromEcu)
    {
        return SetCharacteristicValue(name, value, axes, recordUndo, writeToEcu, fromEcu);
    }

    /// <summary>
    /// Sets a characteristic's value (double, double[] or double[,], the shape it has) and, when
    /// axes is given, the breakpoints of its axes. recordUndo keeps the former value for Undo;
    /// writeToEcu sends the value to the control unit while live tuning is active; fromEcu marks a
    /// value read from the control unit, which doesn't make the tune modified.
    /// </summary>
    public EcuErrors.EcuError SetCharacteristicValue(string name, object value, double[][] axes, bool recordUndo, bool writeToEcu, bool fromEcu)
    {
        Characteristic2 characteristic;
        lock (syncRoot)
        {
            characteristic = GetCharacteristic(name);
            if (characteristic == null)
            {
                return EcuErrors.EcuError.CharacteristicNotFound;
            }
            object shaped = Shape(value, characteristic.Value);
            if (shaped == null || (axes != null && !SameShape(axes, characteristic.GetAxes())))
            {
                return EcuErrors.EcuError.MismatchedDataTypes;
            }
            if (recordUndo)
            {
                currentEntry = entries.AddLast(new LabeledValue2(name, CloneValue(characteristic.Value), CloneAxes(characteristic.GetAxes())));
            }
            characteristic.Value = shaped;
            if (axes != null)
            {
                SetAxisValues(characteristic, axes);
            }
            if (!fromEcu)
            {
                flag1 = true;
                characteristic.IsMarked = true;
                nameSet.Add(name);
            }
        }
        if (writeToEcu && IsLiveTuningActive())
        {
            SendRequest(new CharacteristicWriteRequest(characteristic, null));
            if (axes != null)
            {
                foreach (CharacteristicData axis in characteristic.Axes)
                {
                    SendRequest(new AxisWriteRequest(axis, null));
                }
            }
        }
        return EcuErrors.EcuError.Success;
    }

    public bool CanUndo()
    {
        lock (syncRoot)
        {
            return entries.Count > 0;
        }
    }

    public bool CanPerformUndo()
    {
        return CanUndo();
    }

    public int GetUndoCount()
    {
        lock (syncRoot)
        {
            return entries.Count;
        }
    }

    /// <summary>
    /// Takes back the last recorded change (value and axes) and returns the name of the
    /// characteristic, or null when there is nothing to undo. While live tuning the former value
    /// goes to the control unit too.
    /// </summary>
    public string Undo()
    {
        LabeledValue2 entry;
        lock (syncRoot)
        {
            if (entries.Count == 0)
            {
                return null;
            }
            entry = entries.Last.Value;
            entries.RemoveLast();
            currentEntry = entries.Last;
        }
        SetCharacteristicValue(entry.GetLabel(), entry.Value, entry.GetPoints(), false, true, false);
        lock (syncRoot)
        {
            // Back at the state of the last load or save: nothing is unsaved.
            if (currentEntry == lastEntry && (lastEntry != null || entries.Count == 0))
            {
                flag1 = false;
            }
        }
        return entry.GetLabel();
    }

    /// <summary>
    /// Copies a characteristic (value and axes) to target; a characteristic that target lacks is
    /// added there with its definition and axes. isEqual tells whether target already held the
    /// same value. initial copies without undo and without marking the name changed in target.
    /// False when this tune has no such characteristic.
    /// </summary>
    public bool CopyCharacteristicTo(string name, Tune target, out bool isEqual, bool initial)
    {
        isEqual = false;
        Characteristic2 source = GetCharacteristic(name);
        if (source == null || target == null)
        {
            return false;
        }
        object value;
        double[][] axes;
        lock (syncRoot)
        {
            value = CloneValue(source.Value);
            axes = CloneAxes(source.GetAxes());
        }
        Characteristic2 existing = target.GetCharacteristic(name);
        if (existing == null || !SameShape(axes, existing.GetAxes()) || Shape(value, existing.Value) == null)
        {
            target.Add(source);
            isEqual = false;
            if (!initial)
            {
                lock (target.syncRoot)
                {
                    target.flag1 = true;
                    target.nameSet.Add(name);
                }
            }
            return true;
        }
        isEqual = ValuesEqual(value, existing.Value) && AxesEqual(axes, existing.GetAxes());
        if (isEqual)
        {
            return true;
        }
        return target.SetCharacteristicValue(name, value, axes, !initial, !initial, initial) == EcuErrors.EcuError.Success;
    }

    /// <summary>
    /// Puts a copy of a characteristic with its axes into this tune, replacing one of the same
    /// name.
    /// </summary>
    private void Add(Characteristic2 source)
    {
        Characteristic2 copy = Clone(source);
        lock (syncRoot)
        {
            copy.Axes = new System.Collections.Generic.List<CharacteristicData>();
            double[][] axes = copy.GetAxes();
            for (int i = 0; i < copy.AxisNames.Length; i++)
            {
                CharacteristicData axis = source.Axes[i];
                CharacteristicData existing;
                if (!characteristicData.TryGetValue(axis.Name, out existing) || existing.PointCount != axis.PointCount)
                {
                    existing = System.Text.Json.JsonSerializer.Deserialize<CharacteristicData>(System.Text.Json.JsonSerializer.Serialize(axis));
                    characteristicData[axis.Name] = existing;
                }
                valueArrays[axis.Name] = (double[])axes[i].Clone();
                copy.Axes.Add(existing);
            }
            primaryCharacteristics[copy.Name] = copy;
            if (!secondaryCharacteristics.ContainsKey(copy.Name))
            {
                secondaryCharacteristics[copy.Name] = Clone(copy);
            }
        }
    }

    private double[][] AxisValues(CharacteristicBase characteristic)
    {
        double[][] axes = new double[characteristic.AxisNames.Length][];
        for (int i = 0; i < axes.Length; i++)
        {
            axes[i] = (double[])valueArrays[characteristic.AxisNames[i]].Clone();
        }
        return axes;
    }

    /// <summary>
    /// Stores new breakpoints of a characteristic's axes; every characteristic on the same axis
    /// sees them.
    /// </summary>
    private void SetAxisValues(CharacteristicBase characteristic, double[][] axes)
    {
        for (int i = 0; i < characteristic.AxisNames.Length; i++)
        {
            valueArrays[characteristic.AxisNames[i]] = (double[])axes[i].Clone();
        }
        foreach (CharacteristicBase item in primaryCharacteristics.Values)
        {
            if (System.Array.Exists(item.AxisNames, axisName => System.Array.IndexOf(characteristic.AxisNames, axisName) >= 0))
            {
                item.SetAxes(AxisValues(item));
            }
        }
    }

    private static Characteristic2 Clone(Characteristic2 source)
    {
        Characteristic2 copy = System.Text.Json.JsonSerializer.Deserialize<Characteristic2>(System.Text.Json.JsonSerializer.Serialize(source));
        copy.Axes = source.Axes;
        copy.Value = CloneValue(source.Value);
        copy.SetAxes(CloneAxes(source.GetAxes()));
        return copy;
    }

    private static object CloneValue(object value)
    {
        System.Array array = value as System.Array;
        return array != null ? array.Clone() : value;
    }

    private static double[][] CloneAxes(double[][] axes)
    {
        if (axes == null)
        {
            return null;
        }
        double[][] copy = new double[axes.Length][];
        for (int i = 0; i < axes.Length; i++)
        {
            copy[i] = (double[])axes[i].Clone();
        }
        return copy;
    }

    /// <summary>
    /// value in the shape of current (a copy), or null when it has another shape. A number of any
    /// type stands for a single value.
    /// </summary>
    private static object Shape(object value, object current)
    {
        if (current is double)
        {
            if (value is double[] || value is double[,] || !(value is System.IConvertible))
            {
                return null;
            }
            return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        if (current is double[] curve)
        {
            return value is double[] values && values.Length == curve.Length ? values.Clone() : null;
        }
        if (current is double[,] map)
        {
            return value is double[,] values && values.GetLength(0) == map.GetLength(0) && values.GetLength(1) == map.GetLength(1) ? values.Clone() : null;
        }
        return null;
    }

    private static bool SameShape(double[][] axes, double[][] current)
    {
        if (axes.Length != current.Length)
        {
            return false;
        }
        for (int i = 0; i < axes.Length; i++)
        {
            if (axes[i] == null || axes[i].Length != current[i].Length)
            {
                return false;
            }
        }
        return true;
    }

    internal static bool ValuesEqual(object a, object b)
    {
        if (a is double x && b is double y)
        {
            return x == y;
        }
        System.Array first = a as System.Array;
        System.Array second = b as System.Array;
        if (first == null || second == null || first.Length != second.Length)
        {
            return false;
        }
        System.Collections.IEnumerator left = first.GetEnumerator();
        System.Collections.IEnumerator right = second.GetEnumerator();
        while (left.MoveNext() && right.MoveNext())
        {
            if (!left.Current.Equals(right.Current))
            {
                return false;
            }
        }
        return true;
    }

    internal static bool AxesEqual(double[][] a, double[][] b)
    {
        if (a.Length != b.Length)
        {
            return false;
        }
        for (int i = 0; i < a.Length; i++)
        {
            if (!ValuesEqual(a[i], b[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A characteristic's values as one row (a map row after row along its first axis).
    /// </summary>
    private static double[] Flatten(object value)
    {
        if (value is double single)
        {
            return new double[] { single };
        }
        if (value is double[] curve)
        {
            return curve;
        }
        double[,] map = (double[,])value;
        double[] flat = new double[map.Length];
        System.Buffer.BlockCopy(map, 0, flat, 0, flat.Length * sizeof(double));
        return flat;
    }

    private static object Unflatten(double[] values, object current)
    {
        if (current is double)
        {
            return values[0];
        }
        if (current is double[])
        {
            return values;
        }
        double[,] map = (double[,])current;
        double[,] shaped = new double[map.GetLength(0), map.GetLength(1)];
        System.Buffer.BlockCopy(values, 0, shaped, 0, values.Length * sizeof(double));
        return shaped;
    }

    // ---- Measurements ----

    /// <summary>
    /// The measurement of that name, or null.
    /// </summary>
    public MeasurementInfo FindMeasurement(string name)
    {
        MeasurementInfo measurement;
        lock (syncRoot)
        {
            return name != null && measurements.TryGetValue(name, out measurement) ? measurement : null;
        }
    }

    public MeasurementInfo blrf(string name)
    {
        return FindMeasurement(name);
    }

    public MeasurementInfo GetMeasuredParameter(string name)
    {
        return FindMeasurement(name);
    }

    public System.Collections.Generic.Dictionary<string, MeasurementInfo> GetMeasurements()
    {
        lock (syncRoot)
        {
            return new System.Collections.Generic.Dictionary<string, MeasurementInfo>(measurements);
        }
    }

    /// <summary>The tune is the catalog of the measurements that can be logged.</summary>
    public Tune GetParameterCatalog() => this;

    /// <summary>
    /// The channels whose measurement the tune has; null when channels were asked for and none
    /// of them could be matched.
    /// </summary>
    public System.Collections.Generic.List<LoggingChannel> FilterAvailable(System.Collections.Generic.List<LoggingChannel> channels)
    {
        System.Collections.Generic.List<LoggingChannel> available = channels.FindAll(channel => FindMeasurement(channel.loggedChannelName) != null);
        return available.Count == 0 && channels.Count > 0 ? null : available;
    }

    /// <summary>Whether the detonation and yaw-rate buttons are switched on.</summary>
    public bool DetonationButtonOn { get; private set; }

    public bool YawRateButtonOn { get; private set; }

    public void blru() => DetonationButtonOn = !DetonationButtonOn;

    public void blsa() => YawRateButtonOn = !YawRateButtonOn;

    /// <summary>
    /// The measurements by name (the names the CAN configuration may use).
    /// </summary>
    public System.Collections.Generic.Dictionary<string, MeasurementInfo> GetNameMap()
    {
        return GetMeasurements();
    }

    /// <summary>
    /// The measurements the CAN configuration may send.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, MeasurementInfo> blqx()
    {
        return GetMeasurements();
    }

    /// <summary>
    /// The measurements the CAN configuration may take as lambda inputs.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, MeasurementInfo> blrq()
    {
        return GetMeasurements();
    }

    /// <summary>
    /// The measurements the control unit can log by itself.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, MeasurementInfo> GetMeasuredParameters()
    {
        return GetMeasurements();
    }

    /// <summary>
    /// The same measurements by their number (their order in the tune).
    /// </summary>
    public System.Collections.Generic.Dictionary<int, MeasurementInfo> GetMeasuredParametersById()
    {
        System.Collections.Generic.Dictionary<int, MeasurementInfo> byId = new System.Collections.Generic.Dictionary<int, MeasurementInfo>();
        lock (syncRoot)
        {
            foreach (MeasurementInfo measurement in measurements.Values)
            {
                byId[byId.Count] = measurement;
            }
        }
        return byId;
    }

    // ---- The control unit ----

    /// <summary>
    /// Queues a request for the control unit; the worker thread serves it and calls its callback.
    /// </summary>
    public void SendRequest(EcuRequest request)
    {
        lock (syncRoot)
        {
            requestQueue.Enqueue(request);
            System.Threading.Monitor.PulseAll(syncRoot);
        }
    }

    public bool IsConnected()
    {
        DataAdapter adapter = dataAdapter;
        return adapter != null && adapter.IsConnected;
    }

    /// <summary>
    /// Whether the whole tune is being read from or written to the control unit.
    /// </summary>
    public bool IsUpdating()
    {
        return flag6;
    }

    /// <summary>
    /// Whether requests are waiting or being served.
    /// </summary>
    public bool IsBusy()
    {
        return flag7 || !requestQueue.IsEmpty;
    }

    /// <summary>
    /// Turns live tuning on or off as the user asks; it takes effect once the control unit holds
    /// the tune (SetLiveTuningActive).
    /// </summary>
    public void SetLiveTuning(bool on)
    {
        // flag5: live tuning asked for.
        flag5 = on;
        if (!on)
        {
            SetLiveTuningActive(false);
        }
    }

    public bool IsLiveTuningUpdateMode()
    {
        return flag5;
    }

    /// <summary>
    /// Whether changed values go to the control unit at once.
    /// </summary>
    public void SetLiveTuningActive(bool active)
    {
        // flag4: live tuning active.
        flag4 = active && IsConnected();
    }

    public bool IsLiveTuningActive()
    {
        return flag4 && IsConnected();
    }

    /// <summary>
    /// Live tuning needs a link to the control unit and a characteristic it takes while running.
    /// </summary>
    public bool SupportsLiveTuning()
    {
        if (!IsConnected())
        {
            return false;
        }
        lock (syncRoot)
        {
            foreach (CharacteristicBase characteristic in primaryCharacteristics.Values)
            {
                if (((Characteristic2)characteristic).IsLiveTunable)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Waits (at most 200 ms) until every queued request is served: Success when the queue is
    /// empty and the worker idle, Fail otherwise.
    /// </summary>
    public System.Threading.Tasks.Task<EcuErrors.EcuError> SyncTuneAsync()
    {
        return System.Threading.Tasks.Task.Run(() =>
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (IsBusy() && watch.ElapsedMilliseconds < 200)
            {
                System.Threading.Thread.Sleep(5);
            }
            return IsBusy() ? EcuErrors.EcuError.Fail : EcuErrors.EcuError.Success;
        });
    }

    /// <summary>
    /// Starts watching the link (every 100 ms): measurements are read while connected, and a lost
    /// link turns the state to Error.
    /// </summary>
    public void StartMonitoring()
    {
        lock (syncRoot)
        {
            if (primaryTimer == null)
            {
                primaryTimer = new System.Threading.Timer(Watch, null, 100, 100);
            }
        }
    }

    private void Watch(object state)
    {
        DataAdapter adapter = dataAdapter;
        if (adapter == null)
        {
            return;
        }
        if (State == ConnectionState.Connected && !adapter.IsConnected && !IsBusy())
        {
            SetState(ConnectionState.Error);
            return;
        }
        if (adapter.IsConnected && !IsBusy() && adapter.Connection.MeasurementAddresses.Count > 0)
        {
            SendRequest(new EcuRequest(EcuRequest.EcuCommand.ReadMeasurements, null));
        }
    }

    /// <summary>
    /// Drops the link after an error: the queue is emptied, live tuning ends and the next connect
    /// opens a new link.
    /// </summary>
    public void Reset()
    {
        EcuRequest dropped;
        while (requestQueue.TryDequeue(out dropped))
        {
        }
        flag4 = false;
        StopTimers();
        DataAdapter adapter = System.Threading.Interlocked.Exchange(ref dataAdapter, null);
        adapter?.Dispose();
        State = ConnectionState.Disconnected;
    }

    /// <summary>
    /// Ends the tune's work: the worker stops and the link closes.
    /// </summary>
    public void Close()
    {
        lock (syncRoot)
        {
            flag9 = false;
            System.Threading.Monitor.PulseAll(syncRoot);
        }
        Reset();
    }

    private void StopTimers()
    {
        lock (syncRoot)
        {
            primaryTimer?.Dispose();
            primaryTimer = null;
            secondaryTimer?.Dispose();
            secondaryTimer = null;
            tertiaryTimer?.Dispose();
            tertiaryTimer = null;
        }
    }

    private void SetState(ConnectionState state)
    {
        if (State == state)
        {
            return;
        }
        State = state;
        DataCallback?.Invoke(state);
    }

    private void ProcessRequests()
    {
        while (true)
        {
            EcuRequest request = null;
            lock (syncRoot)
            {
                // Busy (flag7) before a request leaves the queue, so IsBusy never finds the queue
                // empty and the worker idle while a request is on its way to Serve.
                flag7 = true;
                while (flag9 && !requestQueue.TryDequeue(out request))
                {
                    flag7 = false;
                    System.Threading.Monitor.Wait(syncRoot);
                    flag7 = true;
                }
                if (!flag9)
                {
                    flag7 = false;
                    return;
                }
            }
            Serve(request);
        }
    }

    /// <summary>
    /// Serves one request at once on the calling thread, its callback included.
    /// </summary>
    private EcuErrors.EcuError Serve(EcuRequest request)
    {
        EcuRequest.EcuCallback callback = request.Callback;
        request.Callback = null;
        // flag7: a request is being served.
        flag7 = true;
        EcuErrors.EcuError error;
        try
        {
            error = Run(request);
        }
        catch (System.Exception ex)
        {
            log.Error(ex.Message, ex);
            error = EcuErrors.EcuError.UnexpectedError;
        }
        finally
        {
            flag7 = false;
        }
        request.Result = error;
        request.Callback = callback;
        callback?.Invoke(request);
        return error;
    }

    private EcuErrors.EcuError Run(EcuRequest request)
    {
        if (flag3)
        {
            return EcuErrors.EcuError.UnsupportedOperation;
        }
        switch (request.Command)
        {
            case EcuRequest.EcuCommand.ConnectToEcu:
            case EcuRequest.EcuCommand.ConnectWithRetries:
            case EcuRequest.EcuCommand.ReconnectToEcu:
            {
                DataAdapter adapter = GetAdapter();
                if (adapter == null)
                {
                    return EcuErrors.EcuError.IncorrectConnectionInfo;
                }
                EcuErrors.EcuError error = adapter.Execute(request);
                if (error == EcuErrors.EcuError.Success)
                {
                    SetState(ConnectionState.Connected);
                }
                else if (!adapter.IsConnected)
                {
                    SetState(ConnectionState.Disconnected);
                }
                return error;
            }
            case EcuRequest.EcuCommand.DisconnectEcu:
            {
                DataAdapter adapter = dataAdapter;
                if (adapter == null)
                {
                    return EcuErrors.EcuError.NotConnectedToEcu;
                }
                EcuErrors.EcuError error = adapter.Execute(request);
                flag4 = false;
                SetState(ConnectionState.Disconnected);
                return error;
            }
        }
        DataAdapter connection = dataAdapter;
        if (connection == null || !connection.IsConnected)
        {
            return EcuErrors.EcuError.NotConnectedToEcu;
        }
        PendingAction action = request as PendingAction;
        if (action != null)
        {
            return RunPendingAction(connection, action);
        }
        if (request is ToolCommand)
        {
            return WriteEntireTune(connection, false);
        }
        CharacteristicWriteRequest write = request as CharacteristicWriteRequest;
        if (write != null)
        {
            Characteristic2 characteristic = write.Request;
            double[] values;
            lock (syncRoot)
            {
                values = (double[])Flatten(characteristic.Value).Clone();
            }
            return connection.Execute(request, characteristic.Address, connection.Encode(characteristic.DataType, characteristic.Factor, characteristic.Offset, values));
        }
        AxisWriteRequest axisWrite = request as AxisWriteRequest;
        if (axisWrite != null)
        {
            CharacteristicData axis = axisWrite.Axis;
            double[] values;
            lock (syncRoot)
            {
                values = (double[])valueArrays[axis.Name].Clone();
            }
            return connection.Execute(request, axis.Address, connection.Encode(axis.DataType, axis.Factor, axis.Offset, values));
        }
        if (request.Command == EcuRequest.EcuCommand.ReadEcuSegments)
        {
            return ReadTune(connection, request);
        }
        return connection.Execute(request);
    }

    private EcuErrors.EcuError RunPendingAction(DataAdapter connection, PendingAction action)
    {
        switch (action.Kind)
        {
            case PendingAction.PendingActionKind.Refresh:
            {
                EcuErrors.EcuError error = ReadTune(connection, new EcuRequest(EcuRequest.EcuCommand.ReadEcuSegments, null));
                // Live tuning asked for (the main window's toggle) takes effect once the tune holds
                // the control unit's values.
                if (flag5)
                {
                    SetLiveTuningActive(error == EcuErrors.EcuError.Success);
                }
                return error;
            }
            case PendingAction.PendingActionKind.LiveTuning:
            case PendingAction.PendingActionKind.ActivateLiveTuning:
            {
                EcuErrors.EcuError error = WriteEntireTune(connection, true);
                SetLiveTuningActive(error == EcuErrors.EcuError.Success);
                return error;
            }
            default:
                return WriteEntireTune(connection, false);
        }
    }

    /// <summary>
    /// The control unit's link, made from the tune's properties EcuAddress, EcuPort and EcuBus
    /// (UDP or TCP); null when they don't name one.
    /// </summary>
    private DataAdapter GetAdapter()
    {
        DataAdapter adapter = dataAdapter;
        if (adapter != null)
        {
            return adapter;
        }
        string address = GetProperty("EcuAddress");
        int port;
        App.Charting.BusType bus;
        if (string.IsNullOrWhiteSpace(address) || !int.TryParse(GetProperty("EcuPort"), out port) || port <= 0 || port > 65535)
        {
            return null;
        }
        if (!System.Enum.TryParse(GetProperty("EcuBus") ?? "UDP", true, out bus) || (bus != App.Charting.BusType.UDP && bus != App.Charting.BusType.TCP))
        {
            return null;
        }
        XcpSettings settings = new XcpSettings();
        int timeout;
        if (int.TryParse(GetProperty("EcuTimeout"), out timeout) && timeout > 0)
        {
            settings.Timeout = timeout;
        }
        adapter = new DataAdapter(bus, address, port, settings);
        dataAdapter = adapter;
        return adapter;
    }

    /// <summary>
    /// Reads the control unit's memory and takes the value of every characteristic and axis it
    /// holds into the tune (without undo; the tune doesn't count as modified).
    /// </summary>
    private EcuErrors.EcuError ReadTune(DataAdapter connection, EcuRequest request)
    {
        flag6 = true;
        // The main window turns live tuning off when the state turns to Updating; a read that
        // starts live tuning (Refresh while it is asked for) stays Connected.
        if (!flag5)
        {
            SetState(ConnectionState.Updating);
        }
        try
        {
            EcuErrors.EcuError error = connection.Execute(request);
            if (error != EcuErrors.EcuError.Success)
            {
                return error;
            }
            lock (syncRoot)
            {
                foreach (CharacteristicData axis in characteristicData.Values)
                {
                    double[] values = connection.Decode(axis.DataType, axis.Factor, axis.Offset, axis.Address, axis.PointCount);
                    if (values != null)
                    {
                        valueArrays[axis.Name] = values;
                    }
                }
                foreach (CharacteristicBase item in primaryCharacteristics.Values)
                {
                    Characteristic2 characteristic = (Characteristic2)item;
                    double[] values = connection.Decode(characteristic.DataType, characteristic.Factor, characteristic.Offset, characteristic.Address, Flatten(characteristic.Value).Length);
                    if (values != null)
                    {
                        characteristic.Value = Unflatten(values, characteristic.Value);
                    }
                    characteristic.SetAxes(AxisValues(characteristic));
                }
            }
            ReadyChangedCallback?.Invoke(true);
            ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070958778));
            return EcuErrors.EcuError.Success;
        }
        finally
        {
            flag6 = false;
            SetState(connection.IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected);
        }
    }

    /// <summary>
    /// The configurations that go with the tune when it is written whole: the stand-alone logging
    /// configuration (at LogConfigAddress, when asked to write or to clear it) and the CAN
    /// configuration (ConfigBlocks).
    /// </summary>
    private void AddConfigBlocks(DataAdapter connection, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte[]>> blocks)
    {
        uint address;
        if ((flag13 || flag14) && TryGetAddress("LogConfigAddress", out address))
        {
            IxroTec.Models.EcuLogging.EcuLogConfig config = flag14 ? new IxroTec.Models.EcuLogging.EcuLogConfig() : ecuLogConfig;
            blocks.Add(new System.Collections.Generic.KeyValuePair<uint, byte[]>(address, config.ToBytes()));
        }
        ConfigBlocks(blocks);
    }

    partial void ConfigBlocks(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte[]>> blocks);

    /// <summary>
    /// Writes every axis and characteristic of the tune (only the live-tunable ones when
    /// liveOnly) to the control unit's memory.
    /// </summary>
    private EcuErrors.EcuError WriteEntireTune(DataAdapter connection, bool liveOnly)
    {
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte[]>> blocks = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte[]>>();
        lock (syncRoot)
        {
            foreach (CharacteristicBase item in primaryCharacteristics.Values)
            {
                Characteristic2 characteristic = (Characteristic2)item;
                if (liveOnly && !characteristic.IsLiveTunable)
                {
                    continue;
                }
                blocks.Add(new System.Collections.Generic.KeyValuePair<uint, byte[]>(characteristic.Address, connection.Encode(characteristic.DataType, characteristic.Factor, characteristic.Offset, Flatten(characteristic.Value))));
                foreach (CharacteristicData axis in characteristic.Axes)
                {
                    blocks.Add(new System.Collections.Generic.KeyValuePair<uint, byte[]>(axis.Address, connection.Encode(axis.DataType, axis.Factor, axis.Offset, valueArrays[axis.Name])));
                }
            }
        }
        if (!liveOnly)
        {
            AddConfigBlocks(connection, blocks);
        }
        flag6 = true;
        // Only a whole write is Updating, which turns live tuning off in the main window; the
        // live-tunable values written to start live tuning leave the state Connected.
        if (!liveOnly)
        {
            SetState(ConnectionState.Updating);
        }
        try
        {
            foreach (System.Collections.Generic.KeyValuePair<uint, byte[]> block in blocks)
            {
                if (connection.Connection.Download(block.Key, block.Value) != ResultCode.OK)
                {
                    return EcuErrors.EcuError.WriteMemoryFailed;
                }
            }
            ScaleSettings.instance.ReportProgress(0d, StringTable.Get(2070958778));
            return EcuErrors.EcuError.Success;
        }
        finally
        {
            flag6 = false;
            SetState(connection.IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected);
        }
    }

    // ---- Names the windows use ----

    /// <summary>
    /// The engine kind (Variant).
    /// </summary>
    public EcuMode aarx
    {
        get
        {
            return Variant;
        }
    }

    /// <summary>
    /// Queues a request (SendRequest).
    /// </summary>
    public void aasi(EcuRequest request)
    {
        SendRequest(request);
    }

    /// <summary>
    /// Queues a request for the control unit (SendRequest), as the data-log window names it.
    /// </summary>
    public void TransmitAsync(EcuRequest request)
    {
        SendRequest(request);
    }

    /// <summary>
    /// Records the setup wizard's choice for a group (SetWizardSelection).
    /// </summary>
    public void aasj(string group, string parameterName)
    {
        SetWizardSelection(group, parameterName);
    }

    /// <summary>
    /// Turns live tuning on or off (SetLiveTuning).
    /// </summary>
    public void aasn(bool on)
    {
        SetLiveTuning(on);
    }

    /// <summary>
    /// Whether the control unit is connected (IsConnected).
    /// </summary>
    public bool aasr()
    {
        return IsConnected();
    }

    /// <summary>
    /// Whether requests are waiting or being served, or the whole tune is being read or written.
    /// </summary>
    public bool aass()
    {
        return IsBusy() || IsUpdating();
    }

    /// <summary>
    /// Whether the link is still busy (a request being served, as while it closes).
    /// </summary>
    public bool blsk()
    {
        return IsBusy();
    }

    /// <summary>
    /// Whether a tune file is loaded (IsLoaded).
    /// </summary>
    public bool blsn()
    {
        return IsLoaded();
    }

    /// <summary>
    /// Whether the tune holds changes the control unit and the file don't have yet, so live tuning
    /// must ask before it takes the control unit's side.
    /// </summary>
    public bool blsp()
    {
        return IsModified();
    }

    /// <summary>
    /// The tune's name, as the selection dialog heads its columns with it.
    /// </summary>
    public string blpy()
    {
        return GetName();
    }

    /// <summary>
    /// Whether the tune has no file yet, so saving needs Save As.
    /// </summary>
    public bool blpz()
    {
        return string.IsNullOrEmpty(tuneFilePath);
    }

    /// <summary>
    /// Whether the tune changed (IsModified).
    /// </summary>
    public bool blqr()
    {
        return IsModified();
    }

    /// <summary>
    /// The setup wizard's selections (GetWizardSelections).
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> blqd()
    {
        return GetWizardSelections();
    }

    /// <summary>
    /// Saves to the tune's file (Save).
    /// </summary>
    public EcuErrors.EcuError blsb()
    {
        return Save();
    }

    /// <summary>
    /// Saves to path (SaveAs).
    /// </summary>
    public EcuErrors.EcuError blrd(string path)
    {
        return SaveAs(path);
    }

    /// <summary>
    /// The characteristic of that name (GetCharacteristic).
    /// </summary>
    public Characteristic2 blrg(string name)
    {
        return GetCharacteristic(name);
    }

    /// <summary>
    /// The stand-alone logging configuration of the tune.
    /// </summary>
    public IxroTec.Models.EcuLogging.EcuLogConfig blqc()
    {
        return ecuLogConfig;
    }

    /// <summary>
    /// The entries of a zip file (a project file) by name, each entry's bytes.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, byte[]> blrj(string path)
    {
        System.Collections.Generic.Dictionary<string, byte[]> entries = new System.Collections.Generic.Dictionary<string, byte[]>();
        using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(path))
        {
            foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
            {
                if (!entry.IsFile)
                {
                    continue;
                }
                using (System.IO.Stream input = zip.GetInputStream(entry))
                using (System.IO.MemoryStream output = new System.IO.MemoryStream())
                {
                    input.CopyTo(output);
                    entries[entry.Name] = output.ToArray();
                }
            }
        }
        return entries;
    }

    public System.Collections.Generic.Dictionary<string, string> GetWizardSelections()
    {
        lock (syncRoot)
        {
            return new System.Collections.Generic.Dictionary<string, string>(settingsMap);
        }
    }

    /// <summary>
    /// Records the setup wizard's choice for a group; it is saved with the tune.
    /// </summary>
    public void SetWizardSelection(string group, string parameterName)
    {
        lock (syncRoot)
        {
            string former;
            if (settingsMap.TryGetValue(group, out former) && former == parameterName)
            {
                return;
            }
            settingsMap[group] = parameterName;
            flag1 = true;
        }
    }

    /// <summary>
    /// Takes a stand-alone logging configuration into the tune (null keeps the tune's).
    /// </summary>
    public void ApplyConfig(IxroTec.Models.EcuLogging.EcuLogConfig config)
    {
        if (config == null)
        {
            return;
        }
        lock (syncRoot)
        {
            ecuLogConfig = config;
            flag1 = true;
        }
    }

    /// <summary>
    /// Keeps the stand-alone logging configuration in the tune and, when it has changes and the
    /// control unit is connected, writes the tune with it.
    /// </summary>
    public void SaveEcuLogConfig(IxroTec.Models.EcuLogging.EcuLogConfig config)
    {
        ApplyConfig(config);
        if (config != null && config.HasChanges && IsConnected())
        {
            // The write takes this configuration along (AddConfigBlocks), not an emptied one.
            flag13 = true;
            flag14 = false;
            SendRequest(new PendingAction(PendingAction.PendingActionKind.WriteEntire, null));
        }
    }

    public bool HasValidStandaloneLoggingConfig()
    {
        IxroTec.Models.EcuLogging.EcuLogConfig config = ecuLogConfig;
        return config != null && config.SelectedMeasurements != null && config.SelectedMeasurements.Count > 0 && !config.HasAnyCondition();
    }

    /// <summary>
    /// Whether writing the tune also writes the stand-alone logging configuration.
    /// </summary>
    public void SetWritingStandaloneLoggingConfig(bool writing)
    {
        // flag13: write the stand-alone logging configuration with the tune.
        flag13 = writing;
    }

    /// <summary>
    /// Whether writing the tune clears the stand-alone logging configuration in the control unit.
    /// </summary>
    public void SetClearingStandaloneLoggingConfig(bool clearing)
    {
        // flag14: clear the stand-alone logging configuration.
        flag14 = clearing;
    }

    /// <summary>
    /// Empties the stand-alone logging configuration in the control unit: an empty configuration
    /// goes to LogConfigAddress and the control unit restarts to take it. callback gets the
    /// restart's outcome, or the failed write's.
    /// </summary>
    public void ClearEcuLogConfig(EcuRequest.EcuCallback callback)
    {
        EcuRequest reboot = new EcuRequest(EcuRequest.EcuCommand.RebootEcu, callback);
        DataAdapter adapter = dataAdapter;
        uint address;
        if (adapter == null || !adapter.IsConnected)
        {
            reboot.Result = EcuErrors.EcuError.NotConnectedToEcu;
        }
        else if (!TryGetAddress("LogConfigAddress", out address))
        {
            reboot.Result = EcuErrors.EcuError.UnsupportedOperation;
        }
        else if (adapter.Connection.Download(address, new IxroTec.Models.EcuLogging.EcuLogConfig().ToBytes()) != ResultCode.OK)
        {
            reboot.Result = EcuErrors.EcuError.WriteMemoryFailed;
        }
        else
        {
            SendRequest(reboot);
            return;
        }
        callback?.Invoke(reboot);
    }

    /// <summary>
    /// Whether writing the tune also writes the CAN configuration.
    /// </summary>
    public void SetWritingCanConfig(bool writing)
    {
        // flag11: write the CAN configuration with the tune.
        flag11 = writing;
    }

    /// <summary>
    /// Whether writing the tune clears the CAN configuration in the control unit.
    /// </summary>
    public void SetClearingCanConfig(bool clearing)
    {
        // flag12: clear the CAN configuration.
        flag12 = clearing;
    }

    /// <summary>
    /// Whether user alerts are evaluated for this tune: a loaded tune that isn't a comparison.
    /// </summary>
    public bool AlertsEnabled()
    {
        return flag2 && !flag3;
    }

    /// <summary>
    /// A request that asks for the control unit's address (Execute answers it).
    /// </summary>
    public EcuRequest CreateInfoRequest(bool autoRetry)
    {
        return new EcuRequest(EcuRequest.EcuCommand.ReadMeasurements, null, autoRetry);
    }

    /// <summary>
    /// Serves a request at once on the calling thread (its callback included) and gives the
    /// control unit's address (host:port), empty when the tune names none.
    /// </summary>
    public string Execute(EcuRequest request)
    {
        Serve(request);
        DataAdapter adapter = dataAdapter;
        if (adapter != null)
        {
            return adapter.GetAddress();
        }
        string address = GetProperty("EcuAddress");
        return string.IsNullOrEmpty(address) ? string.Empty : address + ":" + GetProperty("EcuPort");
    }

    /// <summary>
    /// Whether the control unit is on: connected and answering.
    /// </summary>
    public bool IsDevicePowerOn()
    {
        return IsConnected() && State != ConnectionState.Error && State != ConnectionState.Faulted;
    }

    /// <summary>
    /// Whether the tune comes from a tune file of this program's format (Default) with a version,
    /// so the tune functions apply to it.
    /// </summary>
    public bool IsIxroTecTune()
    {
        return flag2 && GetVersion(false) != null;
    }

    /// <summary>
    /// Checks that every characteristic of the loaded tune is complete: a known data type, its
    /// axes present with a breakpoint for each value. IsValid reports the outcome.
    /// </summary>
    public void VerifyIsEldevoTune()
    {
        bool valid = flag2;
        lock (syncRoot)
        {
            foreach (CharacteristicBase item in primaryCharacteristics.Values)
            {
                Characteristic2 characteristic = (Characteristic2)item;
                if (!valid)
                {
                    break;
                }
                valid = DataAdapter.SizeOf(characteristic.DataType) > 0 && characteristic.Axes.Count == characteristic.AxisNames.Length;
                double[][] axes = characteristic.GetAxes();
                if (valid && characteristic.Value is double[] curve)
                {
                    valid = axes.Length == 1 && axes[0].Length == curve.Length;
                }
                else if (valid && characteristic.Value is double[,] map)
                {
                    valid = axes.Length == 2 && axes[0].Length == map.GetLength(0) && axes[1].Length == map.GetLength(1);
                }
            }
        }
        // flag10: verified.
        flag10 = valid;
    }

    /// <summary>
    /// Whether the tune passed VerifyIsEldevoTune (it is checked when it hasn't been yet).
    /// </summary>
    public bool IsValid()
    {
        if (!flag10)
        {
            VerifyIsEldevoTune();
        }
        return flag10;
    }

    /// <summary>
    /// Whether the connected control unit can't serve the trigger scope: an electric unit, or one
    /// whose memory doesn't hold the tune's characteristics.
    /// </summary>
    public bool IsUnsupportedDevice()
    {
        if (Variant == EcuMode.EV)
        {
            return true;
        }
        DataAdapter adapter = dataAdapter;
        if (adapter == null || adapter.Connection.Segments.Count == 0)
        {
            return false;
        }
        lock (syncRoot)
        {
            foreach (CharacteristicBase item in primaryCharacteristics.Values)
            {
                Characteristic2 characteristic = (Characteristic2)item;
                if (adapter.Decode(characteristic.DataType, characteristic.Factor, characteristic.Offset, characteristic.Address, 1) == null)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The name of the tune property that lists the additional features (second: of the second
    /// control unit).
    /// </summary>
    public string GetAdditionalFeaturesKey(bool second)
    {
        return second ? "AdditionalFeatures2" : "AdditionalFeatures";
    }

    /// <summary>
    /// The additional features the tune lists under key (EcuAccessChecker.CheckFeature reads
    /// them); empty when none.
    /// </summary>
    public string GetAdditionalFeatures(string key)
    {
        return GetProperty(key) ?? string.Empty;
    }

    /// <summary>
    /// The control unit the data-log window talks to: 0 the main unit, 1 the second one.
    /// </summary>
    public int GetActiveEcuId(bool second)
    {
        return second ? 1 : 0;
    }

    /// <summary>
    /// The capabilities a control unit reported. The XCP link carries no capability report, so
    /// none is known and no capability gate opens.
    /// </summary>
    public string[] GetEcuCapabilities(int ecuId)
    {
        return new string[0];
    }

    // ---- Unlock ----

    /// <summary>
    /// The control unit's product id: 4 bytes at the address the tune names (ProductIdAddress),
    /// read from the connected control unit; null when it can't be read.
    /// </summary>
    public uint? GetProductId()
    {
        DataAdapter adapter = dataAdapter;
        uint address;
        if (adapter == null || !adapter.IsConnected || !TryGetAddress("ProductIdAddress", out address))
        {
            return null;
        }
        byte[] data;
        if (adapter.Connection.Upload(address, 4, out data) != ResultCode.OK || data == null || data.Length != 4)
        {
            return null;
        }
        return adapter.Connection.ByteOrder == App.Charting.ByteOrder2.MSB_FIRST ? System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(data) : System.Buffers.Binary.BinaryPrimitives.ReadUInt32LittleEndian(data);
    }

    /// <summary>
    /// Hands the unlock code to the control unit: its ASCII bytes go to the address the tune names
    /// (UnlockCodeAddress). The control unit checks it.
    /// </summary>
    public void SetUnlockCode(string code)
    {
        DataAdapter adapter = dataAdapter;
        uint address;
        if (string.IsNullOrEmpty(code) || adapter == null || !adapter.IsConnected || !TryGetAddress("UnlockCodeAddress", out address))
        {
            throw new System.InvalidOperationException(EcuErrors.GetMessage(EcuErrors.EcuError.NotConnectedToEcu));
        }
        if (adapter.Connection.Download(address, System.Text.Encoding.ASCII.GetBytes(code)) != ResultCode.OK)
        {
            throw new System.InvalidOperationException(EcuErrors.GetMessage(EcuErrors.EcuError.WriteMemoryFailed));
        }
    }

    /// <summary>
    /// Whether the control unit reports its features unlocked: the status byte at the address the
    /// tune names (UnlockStatusAddress) is 1. False when it can't be read.
    /// </summary>
    public bool UnlockVSO()
    {
        DataAdapter adapter = dataAdapter;
        uint address;
        byte[] data;
        if (adapter == null || !adapter.IsConnected || !TryGetAddress("UnlockStatusAddress", out address))
        {
            return false;
        }
        return adapter.Connection.Upload(address, 1, out data) == ResultCode.OK && data != null && data.Length == 1 && data[0] == 1;
    }

    private bool TryGetAddress(string property, out uint address)
    {
        string text = GetProperty(property);
        address = 0;
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }
        if (text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
        {
            return uint.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out address);
        }
        return uint.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out address);
    }
}
