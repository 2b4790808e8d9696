using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// Sizes of logged values, for the logging memory budget and the log decoder.
    /// </summary>
    public static class FrequencyLookup
    {
        /// <summary>
        /// The bytes one value of the type takes; bit fields are read as a byte.
        /// </summary>
        public static int GetNumberOfBytes(A2LDataType dataType)
        {
            switch (dataType)
            {
                case A2LDataType.UWORD:
                case A2LDataType.SWORD:
                    return 2;
                case A2LDataType.ULONG:
                case A2LDataType.SLONG:
                case A2LDataType.FLOAT32_IEEE:
                    return 4;
                case A2LDataType.A_UINT64:
                case A2LDataType.SignedInt64:
                case A2LDataType.FLOAT64_IEEE:
                    return 8;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// The measurement's position among the open tune's measurements (the order of its name
        /// map, as the CAN configuration writes receive measurements); -1 when it has none.
        /// </summary>
        public static int GetIndex(string measurementName)
        {
            return MainWindow2.GetTune().GetNameMap().Keys.ToList().IndexOf(measurementName);
        }
    }
}
