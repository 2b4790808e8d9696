using System;

namespace App.Charting
{
    /// <summary>
    /// One record of the trigger scope: its time, the levels of the two aux lines (null until a
    /// line has reported) and the feature event it marks (0 for a plain level change).
    /// </summary>
    public sealed class Sample
    {
        private readonly DateTime time;
        private int? aux1;
        private int? aux2;
        private readonly int feature;

        public Sample(DateTime time, int? aux1, int? aux2, int feature)
        {
            this.time = time;
            this.aux1 = aux1;
            this.aux2 = aux2;
            this.feature = feature;
        }

        public DateTime GetTime() => time;

        public int? GetAux1() => aux1;

        public void SetAux1(int? value) => aux1 = value;

        public int? GetAux2() => aux2;

        public void SetAux2(int? value) => aux2 = value;

        public int GetFeature() => feature;

        // The timeline view reads the same values under its own names.
        public DateTime GetTimestamp() => time;

        public int GetPrimaryLevel() => aux1 ?? 0;

        public int GetSecondaryLevel() => aux2 ?? 0;

        public int GetMarker() => feature;
    }
}
