using System.Collections.Generic;

namespace App.Charting
{
    /// <summary>
    /// The samples of the trigger scope's current recording.
    /// </summary>
    public sealed class CaptureBuffer
    {
        private List<Sample> samples = new List<Sample>();

        public List<Sample> GetSamples() => samples;

        public void SetSamples(List<Sample> value) => samples = value ?? new List<Sample>();
    }
}
