using System.Collections.Generic;

/// <summary>
/// The tune as the data logger's live source (the device its sweep polls): the connected control
/// unit's measurements, which the monitoring timer (StartMonitoring) reads into the connection.
/// </summary>
public sealed partial class Tune : xb
{
    /// <summary>
    /// The last values read of the measurements that have an address; null for the others and
    /// until a first read. A measurement asked for the first time is added to the addresses the
    /// monitoring timer reads.
    /// </summary>
    public double?[] ReadValues(IReadOnlyList<MeasurementInfo> measurements)
    {
        double?[] values = new double?[measurements.Count];
        DataAdapter adapter = dataAdapter;
        if (adapter == null || !adapter.IsConnected)
        {
            return values;
        }
        DeviceConnection connection = adapter.Connection;
        List<KeyValuePair<uint, byte>> addresses = connection.MeasurementAddresses;
        List<KeyValuePair<uint, byte>> added = null;
        for (int i = 0; i < measurements.Count; i++)
        {
            MeasurementInfo measurement = measurements[i];
            string dataType = measurement?.Format.ToString();
            int size = DataAdapter.SizeOf(dataType);
            if (measurement?.Conversion == null || size == 0)
            {
                continue;
            }
            byte[] data;
            lock (connection.MeasurementValues)
            {
                connection.MeasurementValues.TryGetValue(measurement.Address, out data);
            }
            if (data != null)
            {
                values[i] = adapter.DecodeValue(dataType, measurement.Conversion.Factor, measurement.Conversion.Offset, data);
            }
            else if (!addresses.Exists(a => a.Key == measurement.Address) && (added == null || !added.Exists(a => a.Key == measurement.Address)))
            {
                added ??= new List<KeyValuePair<uint, byte>>(addresses);
                added.Add(new KeyValuePair<uint, byte>(measurement.Address, (byte)size));
            }
        }
        if (added != null)
        {
            // A new list in place of the old one: the request worker may be reading the old one.
            connection.MeasurementAddresses = added;
        }
        return values;
    }
}
