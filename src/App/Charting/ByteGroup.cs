using System.Collections.Generic;

namespace App.Charting
{
    /// <summary>
    /// The eight bit slots of one byte of a CAN message, as the bit layout editor shows a row.
    /// </summary>
    public sealed class ByteGroup
    {
        public ByteGroup(List<BitItem> bits)
        {
            Bits = bits;
        }

        public List<BitItem> Bits { get; }
    }
}
