/*
 * Parses a byte array into a 7-bit code, a final flag and two dictionaries that map table strings
 * to an On, Off or Unavailable state, and renders them as text. Byte 0 supplies the code and flag.
 * Byte 1 holds three presence bits (1, 2, 4) whose values sit four bits higher (16, 32, 64), and
 * its bit 8 chooses which key set the extended states use. Bytes 2 and 3 act as a presence mask
 * and a value mask for the extended states. All parsing happens in the constructor, and ToString
 * only reads the results.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;

internal sealed partial class PacketHeader
{
    public readonly int Code;

    public readonly bool IsFinal;

    public readonly Dictionary<string, akp> PrimaryStates = new Dictionary<string, akp>();

    public readonly Dictionary<string, akp> ExtendedStates = new Dictionary<string, akp>();

    public PacketHeader(byte[] data)
    {
        // A null array leaves Code at 0, IsFinal false and both dictionaries empty, with no
        // exception.
        if (data is null)
        {
            return;
        }

        // The low seven bits form Code and the top bit sets IsFinal; for example 0x85 gives Code 5
        // and IsFinal true.
        if (data.Length >= 1)
        {
            Code = data[0] & 127;
            IsFinal = ((data[0] & 128) != 0);
        }

        // A primary state counts as present only when its bit in byte 1 is set, and its On/Off
        // value is then read from the bit four places higher. For example, byte 1 = 0x11 makes the
        // first entry On, and the other two are Unavailable. The present and absent branches add
        // under different table keys.
        if (data.Length >= 2)
        {
            if ((data[1] & 1) != 0)
            {
                PrimaryStates.Add(TextTables2.azbv(1520365304), (data[1] & 16) == 0 ? akp.Off : akp.On);
            }
            else
            {
                PrimaryStates.Add(TextTables2.azbv(1715225147), akp.Unavailable);
            }

            if ((data[1] & 2) != 0)
            {
                PrimaryStates.Add(TextTables2.azbv(1910756999), (data[1] & 32) == 0 ? akp.Off : akp.On);
            }
            else
            {
                PrimaryStates.Add(TextTables2.azbv(473579768), akp.Unavailable);
            }

            if ((data[1] & 4) != 0)
            {
                PrimaryStates.Add(TextTables2.azbv(825269925), (data[1] & 64) == 0 ? akp.Off : akp.On);
            }
            else
            {
                PrimaryStates.Add(TextTables2.azbv(76711207), akp.Unavailable);
            }
        }

        // Extended states need both byte 2 and byte 3, so a 2- or 3-byte array yields only primary
        // states.
        if (data.Length >= 4)
        {
            // When bit 8 of byte 1 is clear, all eight bits of bytes 2 and 3 map to entries. When
            // it is set, a different set of six keys is used.
            if ((data[1] & 8) == 0)
            {
                // A bit set in byte 2 marks the entry present, and the same bit in byte 3 gives On
                // or Off. For example, byte 2 = 0x01 and byte 3 = 0x00 make the first entry Off.
                if ((data[2] & 1) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(520368168), (data[3] & 1) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1614931466), akp.Unavailable);
                }

                if ((data[2] & 2) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(940635673), (data[3] & 2) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(299946547), akp.Unavailable);
                }

                if ((data[2] & 4) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(1060352702), (data[3] & 4) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1318272460), akp.Unavailable);
                }

                if ((data[2] & 8) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(519716362), (data[3] & 8) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1146848674), akp.Unavailable);
                }

                if ((data[2] & 16) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(593533367), (data[3] & 16) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(676384938), akp.Unavailable);
                }

                if ((data[2] & 32) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(1044451407), (data[3] & 32) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(546470548), akp.Unavailable);
                }

                if ((data[2] & 64) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(795188723), (data[3] & 64) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1645860935), akp.Unavailable);
                }

                if ((data[2] & 128) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(907931944), (data[3] & 128) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1589841190), akp.Unavailable);
                }
            }
            else
            {
                // In this key set, bits 4 and 16 of bytes 2 and 3 are not read, so values there
                // have no effect.
                if ((data[2] & 1) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(1801237178), (data[3] & 1) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1254807358), akp.Unavailable);
                }

                if ((data[2] & 2) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(1362406366), (data[3] & 2) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1245471802), akp.Unavailable);
                }

                if ((data[2] & 8) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(298173492), (data[3] & 8) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(470156263), akp.Unavailable);
                }

                if ((data[2] & 32) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(1812000557), (data[3] & 32) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(504882486), akp.Unavailable);
                }

                if ((data[2] & 64) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(498734903), (data[3] & 64) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(623890216), akp.Unavailable);
                }

                if ((data[2] & 128) != 0)
                {
                    ExtendedStates.Add(TextTables2.azbv(291905347), (data[3] & 128) == 0 ? akp.Off : akp.On);
                }
                else
                {
                    ExtendedStates.Add(TextTables2.azbv(1219704492), akp.Unavailable);
                }
            }
        }
    }

    /// <summary>
    /// Returns Code and IsFinal on the first line, then one line for each dictionary that has
    /// entries. On those lines each key is followed by a suffix chosen by its state, and entries
    /// are joined by a separator.
    /// </summary>
    public override string ToString()
    {
        var text = string.Empty;
        text = text + TextTables2.azbv(1801150921) + Code + TextTables2.azbv(1481030213) + IsFinal;
        // A newline is added only for a dictionary that has entries, so an empty dictionary leaves
        // no blank line.
        if (PrimaryStates.Count > 0)
        {
            text += Environment.NewLine;
        }

        // flag stays false until the first entry has been written, so the separator goes only
        // between entries, never before the first.
        var flag = false;
        foreach (var keyValuePair in PrimaryStates)
        {
            if (flag)
            {
                text += TextTables2.azbv(581651415);
            }

            flag = true;
            text += keyValuePair.Key;
            // These are three independent checks, so a state other than On, Off or Unavailable
            // appends only its key.
            if (keyValuePair.Value == akp.On)
            {
                text += TextTables2.azbv(610824521);
            }

            if (keyValuePair.Value == akp.Off)
            {
                text += TextTables2.azbv(1831790034);
            }

            if (keyValuePair.Value == akp.Unavailable)
            {
                text += TextTables2.azbv(1297690399);
            }
        }

        if (ExtendedStates.Count > 0)
        {
            text += Environment.NewLine;
        }

        // flag is reset here so the extended line does not begin with a separator left over from
        // the primary loop.
        flag = false;
        foreach (var keyValuePair2 in ExtendedStates)
        {
            if (flag)
            {
                text += TextTables2.azbv(1782953835);
            }

            flag = true;
            text += keyValuePair2.Key;
            if (keyValuePair2.Value == akp.On)
            {
                text += TextTables2.azbv(1924607007);
            }

            if (keyValuePair2.Value == akp.Off)
            {
                text += TextTables2.azbv(596511462);
            }

            if (keyValuePair2.Value == akp.Unavailable)
            {
                text += TextTables2.azbv(1124181779);
            }
        }

        return text;
    }
}
