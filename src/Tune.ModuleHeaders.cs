/// <summary>
/// The module headers of the tune and of the control unit (MeasurementQueries records of 256
/// bytes: identity, version, hash).
/// </summary>
public sealed partial class Tune
{
    /// <summary>
    /// The header of the tune's own module (the tune file's ModuleHeader property, base64 of the
    /// 256-byte record) when fromEcu is false; else the control unit's first module.
    /// </summary>
    public MeasurementQueries.MeasurementResult FindModule(bool fromEcu)
    {
        if (fromEcu)
        {
            return ReadModule(1);
        }
        string text = GetProperty("ModuleHeader");
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        try
        {
            return new MeasurementQueries.MeasurementResult(System.Convert.FromBase64String(text), 0);
        }
        catch (System.Exception ex) when (ex is System.FormatException || ex is System.ArgumentException)
        {
            log.Error(ex.Message, ex);
            return null;
        }
    }

    public MeasurementQueries.MeasurementResult GetMeasurementResult(bool fromEcu)
    {
        return FindModule(fromEcu);
    }

    /// <summary>
    /// The tune's own module header (FindModule(false)), so that a tune that isn't connected (a
    /// file the user picked, the newer tune) has its version too; with fromEcu the control unit's
    /// module 3.
    /// </summary>
    public MeasurementQueries.MeasurementResult blrk(bool fromEcu)
    {
        return fromEcu ? ReadModule(3) : FindModule(false);
    }

    /// <summary>
    /// The control unit's module 2 (second: module 4).
    /// </summary>
    public MeasurementQueries.MeasurementResult blrt(bool second)
    {
        return ReadModule(second ? 4 : 2);
    }

    /// <summary>
    /// The control unit's module 5.
    /// </summary>
    public MeasurementQueries.MeasurementResult blrz(bool second)
    {
        return ReadModule(5);
    }

    /// <summary>
    /// The controller's own header (module 0).
    /// </summary>
    public MeasurementQueries.MeasurementResult blqi()
    {
        return ReadModule(0);
    }

    /// <summary>
    /// The controller's id: its product id, 0 when it can't be read.
    /// </summary>
    public int blqh()
    {
        uint? id = GetProductId();
        return id.HasValue ? unchecked((int)id.Value) : 0;
    }

    /// <summary>
    /// The controller's name: the name in its header.
    /// </summary>
    public string blro()
    {
        MeasurementQueries.MeasurementResult header = ReadModule(0);
        return header == null ? string.Empty : header.angn().bmwj();
    }

    /// <summary>
    /// The controller's serial: the code in its header.
    /// </summary>
    public string blrw()
    {
        MeasurementQueries.MeasurementResult header = ReadModule(0);
        return header == null ? string.Empty : header.angn().bmwn();
    }

    /// <summary>
    /// A module's version (version.sequence), which the version gates compare; null without one.
    /// </summary>
    public string aasi(MeasurementQueries.MeasurementResult module)
    {
        return module == null ? null : module.angn().ToVersionString();
    }

    /// <summary>
    /// The 256-byte header of a control unit module, read at the address the tune names for it
    /// (Module0Address ... Module5Address); null when not connected or unreadable.
    /// </summary>
    private MeasurementQueries.MeasurementResult ReadModule(int index)
    {
        DataAdapter adapter = dataAdapter;
        uint address;
        byte[] data;
        if (adapter == null || !adapter.IsConnected || !TryGetAddress("Module" + index + "Address", out address))
        {
            return null;
        }
        if (adapter.Connection.Upload(address, 256, out data) != ResultCode.OK || data == null || data.Length != 256)
        {
            return null;
        }
        return new MeasurementQueries.MeasurementResult(data, 0);
    }
}
