using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal sealed partial class ChainBuilder : Handler2
{
    public ChainBuilder(ushort id)
    {
        this.ajwc(id);
    }

    public ChainBuilder(ushort id, uint value, byte mode, byte limit, List<MeasurementInfo> measurements, Registry registry, string name = null) : this(id)
    {
        this.ajwc(name);
        this.value = value;
        this.ajwc(mode);
        // The loop runs backwards because matched measurements are removed with RemoveAt. Walking
        // from the end means a removal never shifts an entry that has not been visited yet.
        for (int i = measurements.Count - 1; i >= 0; i--)
        {
            MeasurementInfo measurement = measurements[i];
            byte size = (byte)ByteOrder2.lpw(measurement.binh);
            int count = measurement.bjpg();
            // Each element is split into pieces of at most 4 bytes. An 8-byte element gives
            // positions 0 and 4 with step 4; a 2-byte element gives one piece at position 0.
            byte step = Math.Min(size, (byte)4);
            if (this.nua(measurement, (int)size, step, count, limit, 7, 7))
            {
                uint offset = 0U;
                SampleReading reading = null;
                for (int j = 0; j < count; j++)
                {
                    // Element j sits at the measurement's base address plus j * size. With size 4
                    // the keys are base, base+4, base+8 and so on.
                    uint key = ((BoolValue2)measurement).biyk + offset;
                    // A key already in the registry stops the walk over this measurement's
                    // remaining elements.
                    if (registry.TryGetValue(key, out reading))
                    {
                        break;
                    }
                    for (byte position = 0; position < size; position += step)
                    {
                        reading = null;
                        SampleReading candidate = new SampleReading(id, measurement, offset, position, step);
                        ItemList3 list = null;
                        // Lists are tried in turn until one accepts the candidate or nua returns
                        // null. If none accepts, reading stays null for this piece.
                        while ((list = this.nua(list, mode, limit, 7)) != null)
                        {
                            if (list.aipp(candidate))
                            {
                                reading = candidate;
                                list.bmlb(candidate);
                                // Only the piece at position 0 goes into the registry, so each key
                                // maps to the start of its element.
                                if (position != 0)
                                {
                                    break;
                                }
                                registry[key] = candidate;
                                break;
                            }
                        }
                    }
                    offset += (uint)size;
                }
                // reading holds the outcome of the last piece tried, and the measurement is
                // removed only when that piece was placed.
                if (reading != null)
                {
                    measurements.RemoveAt(i);
                }
            }
        }
    }

    private readonly uint value;
}
