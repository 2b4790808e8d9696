/// <summary>
/// The tune's CAN configuration (the model of IxroTec.Models.CanConfiguration).
/// </summary>
public sealed partial class Tune
{
    private IxroTec.Models.CanConfiguration.CanConfig canConfig;

    /// <summary>
    /// The CAN configuration of the tune.
    /// </summary>
    public IxroTec.Models.CanConfiguration.CanConfig blqb()
    {
        return canConfig;
    }

    /// <summary>
    /// Takes a CAN configuration into the tune (null keeps the tune's).
    /// </summary>
    public void ApplyConfig(IxroTec.Models.CanConfiguration.CanConfig config)
    {
        if (config == null)
        {
            return;
        }
        lock (syncRoot)
        {
            canConfig = config;
            flag1 = true;
        }
    }

    /// <summary>
    /// Keeps the CAN configuration the editor accepted; when it has changes and the control unit
    /// is connected, the tune is written with it.
    /// </summary>
    public void aasi(IxroTec.Models.CanConfiguration.CanConfig config)
    {
        ApplyConfig(config);
        if (config != null && config.HasChanges && IsConnected())
        {
            flag11 = true;
            flag12 = false;
            SendRequest(new PendingAction(PendingAction.PendingActionKind.WriteEntire, null));
        }
    }

    /// <summary>
    /// The measurement of that name as the CAN configuration writes it for a send message, or
    /// null when the tune has no such measurement.
    /// </summary>
    public CommsMeasurement GetMeasurement(string name)
    {
        MeasurementInfo measurement = FindMeasurement(name);
        return measurement == null ? null : new CommsMeasurement(measurement);
    }

    public bool HasValidCanConfig()
    {
        IxroTec.Models.CanConfiguration.CanConfig config = canConfig;
        return config != null && config.Cans != null && config.HasValidInstances();
    }

    /// <summary>
    /// Writes the flash image of a CAN configuration to the control unit at CanConfigAddress (the
    /// CAN window's write to the ECU); callback gets the outcome.
    /// </summary>
    public void WriteCanConfig(byte[] image, EcuRequest.EcuCallback callback)
    {
        EcuRequest write = new EcuRequest(EcuRequest.EcuCommand.WriteCharacteristic, callback);
        DataAdapter adapter = dataAdapter;
        uint address;
        if (adapter == null || !adapter.IsConnected)
        {
            write.Result = EcuErrors.EcuError.NotConnectedToEcu;
        }
        else if (!TryGetAddress("CanConfigAddress", out address))
        {
            write.Result = EcuErrors.EcuError.UnsupportedOperation;
        }
        else
        {
            write.Result = adapter.Connection.Download(address, image) == ResultCode.OK ? EcuErrors.EcuError.Success : EcuErrors.EcuError.WriteMemoryFailed;
        }
        callback?.Invoke(write);
    }

    partial void ConfigBlocks(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<uint, byte[]>> blocks)
    {
        uint address;
        IxroTec.Models.CanConfiguration.CanConfig config = canConfig;
        if (!TryGetAddress("CanConfigAddress", out address))
        {
            return;
        }
        if (flag12)
        {
            // An empty configuration holds no CAN record: a zero stands where the first record's
            // opening 19 would (ToFlash gives no image for a configuration without messages).
            blocks.Add(new System.Collections.Generic.KeyValuePair<uint, byte[]>(address, new byte[1]));
        }
        else if (flag11 && config != null && config.Cans != null)
        {
            blocks.Add(new System.Collections.Generic.KeyValuePair<uint, byte[]>(address, config.ToFlash(config.GetValidInstances())));
        }
    }

    partial void ReadConfigs(System.Text.Json.Nodes.JsonObject document)
    {
        canConfig = document["CanConfig"] != null ? System.Text.Json.JsonSerializer.Deserialize<IxroTec.Models.CanConfiguration.CanConfig>(document["CanConfig"]) : null;
    }

    partial void WriteConfigs(System.Text.Json.Nodes.JsonObject document)
    {
        if (canConfig != null)
        {
            document["CanConfig"] = System.Text.Json.JsonSerializer.SerializeToNode(canConfig);
        }
    }
}
