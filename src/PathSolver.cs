using System.Collections.Generic;

internal sealed partial class PathSolver : Handler2
{
    private uint total;
    private ResourceKindFlags kinds;
    private VisitTracker visits = new VisitTracker();
    public PathSolver(ushort id, byte kind = 0)
    {
        Write(id);
        Write(kind);
    }
    /// <summary>
    /// Packs each measurement into acquisition lists, one element and one part at a time. The list
    /// walks from the end so that RemoveAt(index) only shifts entries already visited. A
    /// measurement leaves the list only when something was placed for it. Measurements that could
    /// not be placed stay in the list for the caller.
    /// </summary>
    public PathSolver(ushort id, ushort offset, byte first, byte second, byte maxWidth, int minCount, int maxCount, byte flags, System.Collections.Generic.List<MeasurementInfo> measurements, Registry registry, string name = null) : this(id, (byte)0)
    {
        Write(name);
        int index = measurements.Count - 1;
        while (index >= 0)
        {
            MeasurementInfo measurement = measurements[index];
            byte size = (byte)ByteOrder2.GetSize(measurement.Format);
            byte part;
            byte step;
            uint position;
            SampleReading reading;
            ItemList3 list;
            SampleReading placed;
            int element;
            int count = measurement.GetCount();
            // Splits a value wider than maxWidth into parts. For example, size 4 with maxWidth 2
            // gives step 2, so parts start at bytes 0 and 2. Both size and maxWidth must be
            // non-zero, or the part loop below never advances.
            step = System.Math.Min(size, maxWidth);
            // When Reserve refuses the measurement, it is skipped and left in the list.
            if (!Reserve(measurement, size, step, count, first, second, offset, minCount, maxCount))
            {
                index--;
            }
            else
            {
                position = 0;
                placed = null;
                element = 0;
                while (element < count)
                {
                    // Each element sits size bytes after the previous one. For example, with
                    // Address 0x100, size 4 and three elements, the reads are at 0x100, 0x104 and
                    // 0x108.
                    uint address = ((BoolValue2)measurement).Address + position;
                    // An address already in the registry ends this measurement. TryGetValue leaves
                    // the existing reading in placed, so the measurement is still removed below.
                    if (registry.TryGetValue(address, out placed))
                    {
                        break;
                    }
                    for (part = 0; part < size; part += step)
                    {
                        // placed is reset for every part. After the loops it reflects only the
                        // last part tried.
                        placed = null;
                        reading = new SampleReading(id, measurement, position, part, step);
                        list = null;
                        // Reserve hands out the next candidate list after the one passed in and
                        // returns null when none is left. The last argument tells it whether the
                        // value is being split.
                        while ((list = Reserve(list, first, second, offset, minCount, maxCount, step != size)) != null)
                        {
                            if (list.CanAdd(reading))
                            {
                                placed = reading;
                                list.Add(reading);
                                // Only part 0 is recorded in the registry, so an address maps to
                                // the reading that starts at it.
                                if (part != 0)
                                {
                                    break;
                                }
                                registry[address] = reading;
                                break;
                            }
                        }
                    }
                    element++;
                    position += size;
                }
                if (placed != null)
                {
                    measurements.RemoveAt(index);
                }
                index--;
            }
        }
    }
}
