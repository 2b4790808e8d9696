// Stand-in for the live unit the data logger records from (the `xb` source that SweepScheduler
// polls). Nothing in the program implements that source or hands it to the logger, so the tests
// give the logger this one: it knows the tune's measurements and answers each read with made-up
// values (a counter per read), and it keeps every row it gave so that a log can be checked.
using System.Collections.Generic;

namespace LiveSourceStandIn
{
    public sealed class LiveSource : xb
    {
        private readonly Tune tune;

        private int reads;

        /// <summary>
        /// The rows given, in order, each in the order the measurements were asked for.
        /// </summary>
        public List<double?[]> Rows { get; } = new List<double?[]>();

        public LiveSource(Tune tune)
        {
            this.tune = tune;
        }

        public MeasurementInfo FindMeasurement(string name)
        {
            return tune.FindMeasurement(name);
        }

        /// <summary>
        /// Measurement i of read n has the value n * 10 + i + 0.25.
        /// </summary>
        public double?[] ReadValues(IReadOnlyList<MeasurementInfo> measurements)
        {
            double?[] row = new double?[measurements.Count];
            lock (Rows)
            {
                for (int i = 0; i < row.Length; i++)
                {
                    row[i] = reads * 10 + i + 0.25;
                }
                reads++;
                Rows.Add(row);
            }
            return row;
        }
    }
}
