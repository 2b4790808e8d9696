using System.Collections.Generic;
using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// Reads the frame layout of an on-ECU log: the eight header bytes (format version, channel
    /// count, base rate, ...) and the order in which the channels' samples follow one another.
    /// </summary>
    public sealed class FrameDecoder
    {
        private readonly byte[] header = new byte[8];

        private List<ParsedChannel> channels = new List<ParsedChannel>();

        public void SetHeaderField1(byte value) => header[0] = value;
        public void SetHeaderField2(byte value) => header[1] = value;
        public void SetHeaderField3(byte value) => header[2] = value;
        public void SetHeaderField4(byte value) => header[3] = value;
        public void SetHeaderField5(byte value) => header[4] = value;
        public void SetHeaderField6(byte value) => header[5] = value;
        public void SetHeaderField7(byte value) => header[6] = value;
        public void SetHeaderField8(byte value) => header[7] = value;

        /// <summary>
        /// The number of channels the log holds, from the second header byte.
        /// </summary>
        public int GetChannelCount() => header[1];

        public void SetChannels(List<ParsedChannel> value) => channels = value ?? new List<ParsedChannel>();

        /// <summary>
        /// The samples in the order they are stored, each a 2-byte time stamp and the channel's
        /// value: the fastest channel is sampled at every tick, a channel of rate f at every
        /// (fastest / f)-th tick, in channel order, until the payload is used up. Null when a
        /// channel has no rate.
        /// </summary>
        public List<ParsedChannel> BuildSamples(int payloadLength)
        {
            if (channels.Count == 0 || channels.Any(c => c.GetFrequency() <= 0))
            {
                return null;
            }
            int fastest = channels.Max(c => c.GetFrequency());
            var samples = new List<ParsedChannel>();
            int used = 0;
            for (int tick = 0; ; tick++)
            {
                foreach (ParsedChannel channel in channels)
                {
                    int step = System.Math.Max(1, fastest / channel.GetFrequency());
                    if (tick % step != 0)
                    {
                        continue;
                    }
                    int size = 2 + channel.GetSize();
                    if (used + size > payloadLength)
                    {
                        return samples;
                    }
                    samples.Add(new ParsedChannel(channel.GetMeasurement(), channel.GetFrequency(), channel.GetIndex()));
                    used += size;
                }
            }
        }
    }
}
